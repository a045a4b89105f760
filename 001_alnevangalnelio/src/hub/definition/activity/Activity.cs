/*
 * Named, labelled activity definition that owns a Flow of items. The flow is cached in a field and
 * stored as the child collection Flow. onPropertiesSet rebuilds it on load, and IBuild.Prepare
 * creates an empty one if none exists. The static Create method serves as the entry factory for
 * ActivityCollection.
 */
namespace alnevan.galnelio.hub.definition.activity
{
    using flow;
    using property;
    using resourcebuilder;

    public class Activity : Propertied, IBuild
    {
        private Flow _flow;

        private static class Names
        {
            public const string Activity = "Activity";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string Flow = "Flow";
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public Activity Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public Activity Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        public Flow Flow()
        {
            return _flow;
        }

        public Activity Flow(Flow flow)
        {
            Properties.Properties("Flow", flow == null ? null : flow.Properties);
            _flow = flow;
            return this;
        }

        public Activity() : base("Activity")
        {
        }

        public Activity(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties("Flow");
            if (p != null)
            {
                _flow = new Flow(p);
            }
        }

        /// <summary>
        /// Matches the factory signature PropertiedCollection takes, letting ActivityCollection
        /// build activities from stored properties.
        /// </summary>
        internal static Activity Create(PropertyCollection properties)
        {
            return new Activity(properties);
        }

        void IBuild.Prepare()
        {
            // Only fills a missing flow; one that was loaded or set is kept.
            if (_flow == null)
            {
                _flow = new Flow(Properties.New("Flow"));
            }
        }
    }
}
