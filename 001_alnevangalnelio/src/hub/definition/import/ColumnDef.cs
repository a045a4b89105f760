/*
 * Describes a named column as a property-backed object: Name() reads and Name(string) writes the
 * Name entry of its PropertyCollection, and the setter returns this so calls can be chained.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
	public class ColumnDef : Propertied
	{
		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}
		public ColumnDef Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		public ColumnDef()
			: base(Names.ColumnDef)
		{
		}

		public ColumnDef(PropertyCollection properties)
			: base(properties)
		{
		}

		public static class Names 
		{
			public const string ColumnDef = "ColumnDef"; 
			public const string Name = "Name";
		}
	}
}
