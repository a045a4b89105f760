/*
 * Hub is a feature that stores a Def string, a HideLegacy flag and a nullable Suppress flag
 * directly in its properties. It also holds an optional nested HubContainer, whose properties sit
 * under Names.Container and whose wrapper is cached in a field. Each setter returns this so calls
 * can be chained.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.feature
{
    [Bindable(true)]
    public class Hub : Feature
    {
        private HubContainer _container;

        [Bindable(true)]
        [HubDefEditor]
        public string Def()
        {
            return Properties.String(Names.Def);
        }

        
        public Hub Def(string def)
        {
            Properties.String(Names.Def, def);

            return this;
        }

        [Bindable(true)]
        [Browsable(false)]
        public bool HideLegacy()
        {
            // Reads false when the flag is unset; because a default is supplied, taking .Value
            // does not throw on a missing flag.
            return Properties.BoolOrDefault(Names.HideLegacy, false).Value;
        }

        [Bindable(true)]
        public bool? Suppress()
        {
            // Returns null when unset, so callers get three states: true, false and not specified.
            return Properties.BoolOrDefault(Names.Suppress);
        }

        public Hub Suppress(bool? suppress)
        {
            Properties.Bool(Names.Suppress, suppress);

            return this;
        }

        public Hub HideLegacy(bool hideLegacy)
        {
            Properties.Bool(Names.HideLegacy, hideLegacy);

            return this;
        }

        [Bindable(false)]
        public HubContainer Container()
        {
            return _container;
        }

        public Hub Container(HubContainer container)
        {
            // The container's collection is stored under Names.Container so that it is saved with
            // the hub; the field caches the typed wrapper.
            Properties.Properties(Names.Container, container != null ? container.Properties : null);

            _container = container;

            return this;
        }

        public Hub() : base("Hub")
        {
        }

        public Hub(PropertyCollection properties) : base(properties)
        {
            // The loading constructor rebuilds the cached container from the stored collection; if
            // no container collection exists, the field stays null.
            base.onPropertiesSet();

            var container = Properties.Properties(Names.Container);

            if (container != null)
            {
                _container = new HubContainer(container);
            }
        }

        private static class Names
        {
            public const string Def = "Def";
            public const string HideLegacy = "HideLegacy";
            public const string Suppress = "Suppress";
            public const string Container = "Container";
        }
    }
}
