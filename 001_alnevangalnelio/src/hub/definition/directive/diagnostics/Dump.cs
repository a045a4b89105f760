/*
 * Diagnostics directive named "Dump" with one flag, Variables, which is stored as a boolean
 * property.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.diagnostics
{
	[Bindable(true)]
	public class Dump : Propertied
	{
		private static class Names
		{
			public const string Dump = "Dump";
			public const string Variables = "Variables";
		}

		[Bindable(true)]
		public bool Variables()
		{
			// The ?? false turns a null from BoolOrDefault into false, so callers always get a
			// plain bool.
			return this.Properties.BoolOrDefault(Names.Variables, false) ?? false;
		}

		public Dump Variables(bool variables)
		{
			this.Properties.Bool(Names.Variables, variables);
			return this;
		}

		public Dump() : base(Names.Dump)
		{
		}

		public Dump(PropertyCollection properties) : base(properties)
		{
		}
	}
}
