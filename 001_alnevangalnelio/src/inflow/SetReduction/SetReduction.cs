/*
 * Set-reduction settings held in a property collection named SetReduction: an optional Enabled
 * flag and an ordered list of sources. Paired methods act as a getter and a fluent setter. Sources
 * live in a child Sources collection, which is made on the first add or rebuilt when properties
 * are loaded.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.SetReduction
{
    public class SetReduction : Propertied
    {
        private PropertiedCollection<SetReductionSource> _sources;

        public bool? Enabled()
        {
            return Properties.BoolOrDefault(Names.Enabled);
        }

        public SetReduction Enabled(bool? enabled)
        {
            Properties.Bool(Names.Enabled, enabled);

            return this;
        }

        public IOrdered<SetReductionSource> Sources()
        {
            // When no source was ever added or loaded, this returns a shared empty ordered list,
            // so callers need no null check.
            return _sources ?? OrderedHelper<SetReductionSource>.Empty;
        }

        public SetReduction Source(SetReductionSource source)
        {
            if (_sources == null)
            {
                // The child collection is created only on the first add, so an untouched instance
                // carries no Sources entry.
                _sources = new PropertiedCollection<SetReductionSource>(Properties.New(Names.Sources));
            }

            _sources.Add(source);

            return this;
        }

        public SetReduction() : base(Names.SetReduction)
        {
        }

        public SetReduction(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var sources = Properties.Properties(Names.Sources);

            if (sources != null)
            {
                _sources = new PropertiedCollection<SetReductionSource>(sources);
            }
        }

        private static class Names
        {
            public const string SetReduction = "SetReduction";

            public const string Enabled = "Enabled";

            public const string Sources = "Sources";
        }
    }
}
