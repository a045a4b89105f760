/*
 * Holds a lookup's layout as one enum value stored under Mode in a property set named Layout.
 * Reading it falls back to DropDown when nothing is stored, and the setter returns the same object
 * for chaining.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class LookupLayout : Propertied
	{
		#region Constructors
		public LookupLayout() : base( Names.LookupLayout )
		{
		}
		
		public LookupLayout(PropertyCollection properties) : base( properties )
		{
		}
		#endregion

		#region Properties
		[Bindable(true)]
		public LookupLayoutMode Mode()
		{
			return Properties.EnumOrDefault<LookupLayoutMode>(Names.Mode,LookupLayoutMode.DropDown);
		}

		public LookupLayout Mode( LookupLayoutMode type )
		{
			Properties.Enum<LookupLayoutMode>(Names.Mode,type);
			return this;
		}
		#endregion

		#region Methods
		#endregion

		#region Nested types
		private static class Names
		{
			public const string LookupLayout = "Layout";
			public const string Mode = "Mode";
		}
		#endregion

		#region Fields
		#endregion
	}
}
