/*
 * Holds the list of Exclude entries for default mappings, stored as child nodes of a property
 * collection under the "Excludes" name. The list is created lazily, either by AddExclude or
 * IBuild.Prepare or from existing properties in onPropertiesSet. A factory turns each "Exclude"
 * child into an Exclude instance.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.mapping
{
    public class DefaultMappings : Propertied, IBuild
    {
        #region Properties
        protected static class Names
        {
            public const string Excludes = "Excludes";
            public const string Exclude = "Exclude";
        }
        /// <summary>
        /// This field is null until first needed, so readers go through Excludes(), which
        /// substitutes an empty ordered list.
        /// </summary>
        private PropertiedCollection<Exclude> _defaultMappingExcludes;
        #endregion
        #region Constructor/Destructor
        public DefaultMappings(string name) : base(name)
        {

        }
        public DefaultMappings(PropertyCollection properties) : base(properties)
        {

        }
        #endregion
        #region Methods
        public IOrdered<Exclude> Excludes()
        {
            return _defaultMappingExcludes ?? OrderedHelper<Exclude>.Empty;
        }
        public DefaultMappings AddExclude(Exclude exclude)
        {
            createDefaultMappingExcludes();
            _defaultMappingExcludes.Add(exclude);
            return this;
        }
        public DefaultMappings RemoveExclude(Exclude exclude)
        {
            // Removing before anything was added is a no-op.
            _defaultMappingExcludes?.Remove(exclude);
            return this;
        }
        private void createDefaultMappingExcludes()
        {
            if (_defaultMappingExcludes == null)
            {
                // The collection is backed by a new "Excludes" node from Properties.New, so added
                // entries are kept in this object's properties.
                _defaultMappingExcludes = new PropertiedCollection<Exclude>(Properties.New(Names.Excludes), createDefaultMappingExclude);
            }
        }
        protected override void onPropertiesSet()
        {
            // If the loaded properties have no Excludes child, the field keeps its current value.
            PropertyCollection excludesProperty = Properties.Properties(Names.Excludes);
            if (excludesProperty != null)
            {
                _defaultMappingExcludes = new PropertiedCollection<Exclude>(excludesProperty, createDefaultMappingExclude);
            }
        }
        protected Exclude createDefaultMappingExclude(PropertyCollection properties)
        {
            if (properties.PropertyName == Names.Exclude)
            {
                return new Exclude(properties);
            }
            // Children with any other name yield null.
            return null;
        }
        #endregion

        /// <summary>
        /// Ensures the collection and its Excludes node exist before building.
        /// </summary>
        void IBuild.Prepare()
        {
            createDefaultMappingExcludes();
        }
    }
}
