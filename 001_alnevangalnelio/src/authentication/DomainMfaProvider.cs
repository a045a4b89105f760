/*
 * Holds an MFA provider's id, name, label and factor in a property bag. It also defines a typed
 * collection that wraps each item's bag in a DomainMfaProvider through the Create factory.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.authentication
{
	public class DomainMfaProvider : Propertied
	{
		public DomainMfaProvider() : base("DomainMfaProvider") { }

		public DomainMfaProvider(PropertyCollection properties) : base( properties ) { }

		public long? Id()
		{
			return Properties.LongOrDefault( "Id" );
		}

		public DomainMfaProvider Id( long? id ) 
		{
			Properties.Long( "Id", id );
			return this;
		}

		public string Name()
		{
			return Properties.String( "Name" );
		}

		public DomainMfaProvider Name( string name )
		{
			Properties.String( "Name", name );
			return this;
		}

		public string Label()
		{
			return Properties.String( "Label" );
		}

		public DomainMfaProvider Label( string name)
		{
			Properties.String( "Label", name );
			return this;
		}

		public MfaFactor Factor()
		{
			// Push is the fallback when no factor is stored, whereas
			// AuthenticationGroup.MfaFactor() falls back to Passcode.
			return Properties.EnumOrDefault<MfaFactor>( "Factor", MfaFactor.Push);
		}

		public DomainMfaProvider Factor( MfaFactor factor )
		{
			Properties.Enum<MfaFactor>( "Factor", factor);
			return this;
		}
	}

	/// <summary>
	/// Can start from a collection name or wrap an existing property bag; both constructors pass
	/// Create as the item factory.
	/// </summary>
	public class DomainMfaProviderCollection : PropertiedCollection<DomainMfaProvider>
	{
		public DomainMfaProviderCollection(string collectionName) : base( collectionName, Create ) { }
		
		public DomainMfaProviderCollection(PropertyCollection properties ) : base( properties, Create ) {}

		public static DomainMfaProvider Create(PropertyCollection properties)
		{
			return new DomainMfaProvider(properties);
		}
	}
}
