/*
 * Describes a store step with a single Name setting, read and written under the Name key of the
 * inherited Properties store. The setter returns this for chaining.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class StoreDirective : Directive
	{
		private static class Names
		{
			public const string Store = "Store";
			public const string Name = "Name";
		}

		[Bindable(true)]
		public string Name() { return Properties.String(Names.Name); }

		public StoreDirective Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		public StoreDirective() : base(Names.Store) { }
		public StoreDirective(PropertyCollection properties) : base(properties) { }
	}
}
