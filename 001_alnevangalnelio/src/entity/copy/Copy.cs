/*
 * Describes a copy step as a property tree: include and exclude path filters, sources, values to
 * set, a target step and a supplement action. Each list lives in its own named child node of
 * Properties and is wrapped by a typed collection field. A field is created lazily by its fluent
 * adder or by IBuild.Prepare, or rebuilt from an existing node when onPropertiesSet runs after the
 * tree is replaced. Setters return the same instance so calls can be chained.
 */
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.copy.setvalue;
using alnevan.galnelio.entity.copy.source;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.ComponentModel;

namespace alnevan.galnelio.entity.copy
{
    [Bindable(true)]
    public class Copy : Propertied, IBuild
    {
        #region Constructors

        public Copy() : base(Names.Copy)
        {
        }

        public Copy(PropertyCollection properties) : base(properties)
        {
        }

        #endregion Constructors

        #region Public Methods

        [Bindable(true)]
        public IOrdered<SetValue> SetValues()
        {
            return _setValues;
        }

        public Copy SetValue(SetValue setValue)
        {
            // Ensures the collection exists before adding; only the first call builds it, from
            // Properties.New(Names.SetValues).
            createSetValues();
            _setValues.Add(setValue);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Exclude> Excludes()
        {
            // Assigning to the interface type first lets the null-coalescing choose between the
            // concrete Excludes field and the shared empty list.
            IOrdered<Exclude> d = _excludes;
            return d ?? OrderedHelper<Exclude>.Empty;
        }

        public Copy Exclude(Exclude exclude)
        {
            createExcludes();
            _excludes.Add(exclude);
            return this;
        }

        public SupplementAction SupplementAction()
        {
            // The key is a literal here and in the setter below rather than a Names constant, so
            // both spellings must stay identical or the getter falls back to None.
            return Properties.EnumOrDefault("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
        }

        public Copy SupplementAction(SupplementAction action)
        {
            // Stores the enum by name, for example SupplementAction.None becomes the string
            // "None", which the getter reads back through EnumOrDefault.
            Properties.String("SupplementAction", action.ToString());
            return this;
        }

        [Bindable(true)]
        public IOrdered<Include> Includes()
        {
            IOrdered<Include> d = _includes;
            return d ?? OrderedHelper<Include>.Empty;
        }

        public Copy Include(Include Include)
        {
            createIncludes();
            _includes.Add(Include);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Source> Sources()
        {
            // Like SetValues(), this has no empty fallback and gives null until a source is added,
            // Prepare runs or a Sources node is loaded.
            return _sources;
        }


        public Copy Source(Source source)
        {
            createSources();
            _sources.Add(source);
            return this;

        }

        public CopyTo To()
        {
            return _to;
        }

        public Copy To(CopyTo to)
        {
            // The node and the cached field are updated together, so To() returns the stored
            // instance without rebuilding it; a null target passes null as the node.
            Properties.Properties(Names.To, to?.Properties);
            _to = to;
            return this;
        }

        #endregion Public Methods

        #region Overrides of Propertied

        /// <summary>
        /// Called after the property tree is replaced. Each child node that exists is wrapped in a
        /// new typed collection or CopyTo, while a missing node leaves the current field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection setValuesProperties = Properties.Properties(Names.SetValues);
            if (setValuesProperties != null)
            {
                _setValues = new SetValues(setValuesProperties);
            }
            PropertyCollection excludesProperties = Properties.Properties(Names.Excludes);
            if (excludesProperties != null)
            {
                _excludes = new Excludes(excludesProperties);
            }
            PropertyCollection includesProperties = Properties.Properties(Names.Includes);
            if (includesProperties != null)
            {
                _includes = new Includes(includesProperties);
            }
            PropertyCollection sourcesProperties = Properties.Properties(Names.Sources);
            if (sourcesProperties != null)
            {
                _sources = new Sources(sourcesProperties);
            }
            PropertyCollection toProperties = Properties.Properties(Names.To);
            if (toProperties != null)
            {
                _to = new CopyTo(toProperties);
            }
        }

        #endregion Overrides of Propertied

        #region Private

        /// <summary>
        /// Each create helper builds its collection only when the field is null, so repeated adders
        /// and Prepare share one collection.
        /// </summary>
        private void createIncludes()
        {
            if (_includes == null)
            {
                _includes = new Includes(Properties.New(Names.Includes));
            }
        }

        private void createExcludes()
        {
            if (_excludes == null)
            {
                _excludes = new Excludes(Properties.New(Names.Excludes));
            }
        }

        private void createSetValues()
        {
            if (_setValues == null)
            {
                _setValues = new SetValues(Properties.New(Names.SetValues));
            }
        }

        private void createSources()
        {
            if (_sources == null)
            {
                _sources = new Sources(Properties.New(Names.Sources));
            }
        }

        #endregion Private

        #region Names

        /// <summary>
        /// Keys for the root node and its child nodes. onPropertiesSet and the create helpers must
        /// use the same names, or a loaded list will not be found.
        /// </summary>
        private static class Names
        {
            public const string Copy = "Copy";
            public const string SetValues = "SetValues";
            public const string Sources = "Sources";
            public const string To = "To";
            public const string Excludes = "Excludes";
            public const string Includes = "Includes";
        }

        #endregion Names

        private SetValues _setValues;

        private Sources _sources;

        private CopyTo _to;

        private Excludes _excludes;

        private Includes _includes;
        #region IBuild Members

        /// <summary>
        /// Forces all four collections into existence so build code can iterate them without null
        /// checks; the To target is left as it is and may still be null.
        /// </summary>
        void IBuild.Prepare()
        {
            createSetValues();
            createExcludes();
            createIncludes();
            createSources();
        }

        #endregion IBuild Members
    }
}
