/*
 * Wraps a property collection to expose a single PortableView string. It has a getter and a setter
 * overload that returns the same Detail for chaining. The parameterless constructor names the
 * collection "Detail"; the other wraps an existing collection.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

using alnevan.galnelio.property;
namespace alnevan.galnelio.mobile
{
	[Bindable( true )]
	public class Detail : Propertied
	{
		#region Portable View
		[Bindable( true )]
		public string PortableView( )
		{
			return Properties.String( Names.PortableView );
		}

		public Detail PortableView( string portableView )
		{
			Properties.String( Names.PortableView, portableView );
			return this;
		}
		#endregion

		#region Names
		public static class Names
		{
			public const string Detail = "Detail";
			public const string PortableView = "PortableView";
		}
		#endregion

		#region Constructors
		public Detail( ) : base( Names.Detail )
		{
		}

		public Detail( PropertyCollection properties ) : base( properties )
		{
		}
		#endregion
	}
}
