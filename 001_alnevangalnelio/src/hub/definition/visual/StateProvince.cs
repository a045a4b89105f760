/*
 * Defines a state or province field whose own setting is an enabled flag stored in its property
 * collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
    public class StateProvince : Field<StateProvince>
	{								
		public StateProvince()
			: base(Names.StateProvince)
		{ }

		public StateProvince(PropertyCollection properties)
			: base(properties)
		{ }

		public override string Type => Names.StateProvince;		

        [Bindable(true)]
        public bool IsEnabled()
        {
            // An absent value falls back to true, so the field counts as enabled unless
            // IsEnabled(false) was called or loaded.
            return Properties.BoolOrDefault(Names.IsEnabled, true).Value;
        }

        public StateProvince IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);
            return this;
        }

        private static class Names
        {
            public const string IsEnabled = nameof(IsEnabled);
            public const string Path = nameof(Path);
			public const string StateProvince = nameof(StateProvince);
        }
	}
}
