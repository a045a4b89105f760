/*
 * A reference document source, holding a path, an entity definition name and an ordered list of
 * ReferencesPath entries, plus a collection type that builds these sources from stored properties.
 * The ReferencesPath list is created lazily in the property store under "ReferencesPaths". It can
 * be created by the first add, by IBuild.Prepare, or by loading properties through
 * onPropertiesSet. ReferenceDocumentSourceCollection picks the type to build from each child's
 * property name.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    # region ReferenceDocumentSource

    [Bindable(true)]
    public class ReferenceDocumentSource : DocumentSource, IBuild
    {
        /// <summary>
        /// Null until created by an add, by Prepare or by loading a "ReferencesPaths" child.
        /// </summary>
        private ReferencesPathCollection _referencesPaths;

        public ReferenceDocumentSource() : base(Names.Reference) { }

        public ReferenceDocumentSource(string name) : base(name) { }

        public ReferenceDocumentSource(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }

        public ReferenceDocumentSource Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true,true)]
        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public ReferenceDocumentSource EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        private void createReferencesPaths()
        {
            // Creates the backing collection at most once. Repeated calls keep the existing one
            // and its entries.
            _referencesPaths = _referencesPaths ?? new ReferencesPathCollection(Properties.New("ReferencesPaths"));
        }

        [Bindable(true)]
        public IOrdered<ReferencesPath> ReferencesPaths()
        {
            // With no collection yet, callers get the shared empty ordered set instead of null.
            return (IOrdered<ReferencesPath>)_referencesPaths ?? OrderedHelper<ReferencesPath>.Empty;
        }

        /// <summary>
        /// Adds one entry, creating the backing collection first if needed.
        /// </summary>
        public ReferenceDocumentSource ReferencesPath(ReferencesPath referencesPath)
        {
            createReferencesPaths();
            _referencesPaths.Add(referencesPath);
            return this;
        }

        public ReferenceDocumentSource RemoveReferencesPath(ReferencesPath referencesPath)
        {
            // Expects the collection to exist already, whether from an earlier add, from Prepare
            // or from loaded properties. With no collection, the field is null.
            _referencesPaths.Remove(referencesPath);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var pc = Properties.Properties("ReferencesPaths");

            // Wraps a loaded "ReferencesPaths" child. If it is absent, the field is left
            // unchanged.
            if(pc!=null)
                _referencesPaths = new ReferencesPathCollection(pc);
        }

        /// <summary>
        /// Makes sure the ReferencesPaths collection exists before a build, even if no path was
        /// ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createReferencesPaths();
        }

        #region Properties

        /// <summary>
        /// Public so the collection factory below can match on the "Reference" name.
        /// </summary>
        public static class Names
        {
            public const string Reference = "Reference";
        }

        #endregion Properties

    }

    #endregion ReferenceDocumentSource

    #region ReferenceDocumentSourceCollection

    public class ReferenceDocumentSourceCollection : PropertiedCollection<ReferenceDocumentSource>
    {
        public ReferenceDocumentSourceCollection(string collectionName) : base(collectionName, createDocumentSource) { }

        public ReferenceDocumentSourceCollection(PropertyCollection properties) : base(properties, createDocumentSource) { }

        private static ReferenceDocumentSource createDocumentSource(PropertyCollection properties)
        {
            // The child's property name selects the type. Both "Reference" and "DocumentSource"
            // build a ReferenceDocumentSource.
            switch(properties.PropertyName)
            {
              case ReferenceDocumentSource.Names.Reference:
              case "DocumentSource":
                return new ReferenceDocumentSource(properties);
            }
            // Any other name fails; for example, a child named "Foo" throws a DefinitionException
            // with the message "Unknown DocumentSource Foo".
            throw new DefinitionException("Unknown DocumentSource " + properties.PropertyName);
        }
    }

    #endregion ReferenceDocumentSourceCollection
}
