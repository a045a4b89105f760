/*
 * Describes one copy source: app name, entity definition, key, name, two flags, a supplement
 * action and three ordered child lists (set values, excludes, explicits). Scalars are read from
 * and written to the property collection, and setters return the Source for chaining. Each child
 * list is a wrapper field over a named child collection. A list is created on the first add,
 * restored in onPropertiesSet when loading, or created up front by IBuild.Prepare. List getters
 * return a shared empty list while the field is null.
 */
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.copy.setvalue;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy.source
{
    [Bindable(true)]
    public class Source : Propertied, IBuild
	{
        private static class Names
        {
            public const string Source = "Source";
            public const string AppName = "AppName";
            public const string EntityDef = "EntityDef";
            public const string Key = "Key";
            public const string Name = "Name";
            public const string CopyOutwardReferences = "CopyOutwardReferences";
            public const string SetValues = "SetValues";
            public const string StartWorkflow = "StartWorkflow";
            public const string Excludes = "Excludes";
            public const string Explicits = "Explicits";
        }
        /// <summary>
        /// These fields stay null until an add, a load that finds the matching child, or Prepare.
        /// </summary>
        private SetValues _setValues = null;
        private Excludes _excludes = null;
        private ExplicitCollection _explicits = null;

        [Bindable(true)]
        public bool CopyOutwardReferences()
		{
			// Passes false as the default and also coalesces null to false, so this getter cannot
			// return null.
			return Properties.BoolOrDefault(Names.CopyOutwardReferences, false) ?? false;
        }
		public Source CopyOutwardReferences(bool copyOutwardReferences)
        {
            Properties.Bool(Names.CopyOutwardReferences, copyOutwardReferences);
            return this;
        }

        [Bindable(true)]
        [AppNameEditor(false)]
        public string AppName()
        {
            return Properties.String(Names.AppName);
        }
        public Source AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }
        public Source EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        public string Key()
        {
            return Properties.String(Names.Key);
        }
        public Source Key(string key)
        {
            Properties.String(Names.Key, key);
            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public Source Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public IOrdered<SetValue> SetValues()
        {
            // A Source with no stored set values gets the shared empty list, not null.
            return _setValues ?? OrderedHelper<SetValue>.Empty;
        }
        public Source SetValue(SetValue setValue)
        {
            // Must run before Add, because the field may still be null.
            createSetValues();
            _setValues.Add(setValue);
            return this;
        }
        private void createSetValues()
        {
            // Only creates the list when it is missing, so a loaded list is kept and not replaced.
            if (_setValues == null)
            {
                _setValues = new SetValues(Properties.New(Names.SetValues));
            }
        }

        [Bindable(true)]
        public bool StartWorkflow()
        {
            // Reads the flag with false passed as its default.
            return Properties.BoolOrDefault(Names.StartWorkflow, false).Value;
        }
        public Source StartWorkflow(bool startWorkflow)
        {
            Properties.Bool(Names.StartWorkflow, startWorkflow);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Exclude> Excludes()
        {
            // Returns the shared empty list while no excludes have been added or loaded.
            return _excludes ?? OrderedHelper<Exclude>.Empty;
        }
        public Source Exclude(Exclude exclude)
        {
            // Ensures the list exists before adding, for the same reason as SetValue.
            createExcludes();
            _excludes.Add(exclude);
            return this;
        }
        private void createExcludes()
        {
            if (_excludes == null)
            {
                _excludes = new Excludes(Properties.New(Names.Excludes));
            }
        }

        [Bindable(true)]
        public IOrdered<Explicit> Explicits()
        {
            // Returns the shared empty list while no explicits have been added or loaded.
            return _explicits ?? OrderedHelper<Explicit>.Empty;
        }
        public Source Explicit(Explicit explicit_)
        {
            // Ensures the list exists before adding.
            createExplicits();
            _explicits.Add(explicit_);
            return this;
        }
        private void createExplicits()
        {
            if (_explicits == null)
            {
                _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
            }
        }
        public SupplementAction SupplementAction()
        {
            // Uses the nameof key "SupplementAction", not a Names constant, and falls back to
            // SupplementAction.None when unset.
            return Properties.EnumOrDefault(nameof(SupplementAction), alnevan.galnelio.app.supplement.SupplementAction.None);
        }
        public Source SupplementAction(SupplementAction action)
        {
            // Stores the enum member's name as text under the same key the getter reads.
            Properties.String(nameof(SupplementAction), action.ToString());
            return this;
        }

        public Source() : base(Names.Source)
		{
        }
        public Source(PropertyCollection properties) : base(properties)
        {
        }
        protected override void onPropertiesSet()
        {
            // The base runs first; then each child list is wrapped only if its child collection
            // was stored, and the rest stay null.
            base.onPropertiesSet();
            var setValues = Properties.Properties(Names.SetValues);
            if (setValues != null)
                _setValues = new SetValues(setValues);

            var excludes = Properties.Properties(Names.Excludes);
            if (excludes != null)
                _excludes = new Excludes(excludes);

            var explicits = Properties.Properties(Names.Explicits);
            if (explicits != null)
                _explicits = new ExplicitCollection(explicits);
        }
        /// <summary>
        /// Creates all three lists so each one exists after this call; lists that already exist are
        /// left as they are.
        /// </summary>
        void IBuild.Prepare()
        {
            createSetValues();
            createExcludes();
            createExplicits();
        }
    }
}
