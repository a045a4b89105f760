/*
 * Wraps a property collection holding a Path and a Label string. Each is read by a no-argument
 * overload and written by an overload that returns the same Field for chaining. A new Field names
 * its collection "Field", and FieldCollection uses the second constructor to wrap stored
 * properties.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

using alnevan.galnelio.property;
namespace alnevan.galnelio.mobile
{
	[Bindable( true )]
	public class Field : Propertied
	{
		#region Path
		[Bindable( true ), PathEditor]
		public string Path( )
		{
			return Properties.String( Names.Path );
		}

		public Field Path( string path )
		{
			Properties.String( Names.Path, path );
			return this;
		}
		#endregion
		#region Label
		[Bindable( true ), LabelEditor]
		public string Label( )
		{
			return Properties.String( Names.Label );
		}

		public Field Label( string label )
		{
			Properties.String( Names.Label, label );
			return this;
		}
		#endregion

		#region Names
		/// <summary>
		/// Private, unlike the Names classes of Detail, Log and Mobile, so these keys are usable
		/// only inside Field.
		/// </summary>
		private static class Names
		{
			public const string Field = "Field";
			public const string Path = "Path";
			public const string Label = "Label";
		}
		#endregion

		#region Constructors
		public Field( ) : base( Names.Field )
		{
		}

		public Field( PropertyCollection properties ) : base( properties )
		{
		}
		#endregion
	}
}
