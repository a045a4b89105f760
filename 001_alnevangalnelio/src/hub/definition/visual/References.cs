/*
 * A references field definition, made up of many permission and display switches plus several
 * nested parts: a where condition, document sources, versioning, upload, portable-view includes
 * and collaboration. Simple values live directly in Properties. Each nested part is cached in a
 * field and backed by a named child in the property store. onPropertiesSet rebuilds every cache
 * from loaded properties, the setters keep cache and store in step, and IBuild.Prepare creates the
 * two lazy collections before a build. Path() falls back to "OutwardReferences" when no path is
 * set.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class References : Field<References>, IBuild
    {
        /// <summary>
        /// Caches of the nested parts. Each is null until its setter runs, until Prepare creates it
        /// (for the two collections), or until onPropertiesSet finds the matching child. The where
        /// conditions have no setter here and come only from loaded properties.
        /// </summary>
        private ConditionCollection _whereConditions;
        private ReferenceDocumentSourceCollection _documentSources;
        private ReferencesVersioning _versioning;
        private ReferencesUpload _upload;
        private PortableViewIncludeCollection _portableViewIncludes;
        private Collaboration _collaboration;

        [Bindable(true)]
        public ReferencesDisplayMode InitialDisplayMode()
        {
            // Returns ReferencesDisplayMode.Default when nothing is stored.
            return Properties.EnumOrDefault(Names.InitialDisplayMode, ReferencesDisplayMode.Default);
        }

        public References InitialDisplayMode(ReferencesDisplayMode initialDisplayMode)
        {
            Properties.Enum(Names.InitialDisplayMode, initialDisplayMode);
            return this;
        }

        public override string Type => Names.References;

        #region Properties

        /// <summary>
        /// The Can… switches all read as true when unset, except CanRemoveDomainFilesOnly, so a new
        /// References field allows every listed action until one is turned off.
        /// </summary>
        [Bindable(true)]
        public bool CanDownload() { return Properties.BoolOrDefault(Names.CanDownload, true).Value; }

        public References CanDownload(bool value) { Properties.Bool(Names.CanDownload, value); return this; }

        [Bindable(true)]
        public bool CanRemove() { return Properties.BoolOrDefault(Names.CanRemove, true).Value; }

        public References CanRemove(bool value) { Properties.Bool(Names.CanRemove, value); return this; }

        /// <summary>
        /// Reads as false when unset, unlike the other Can… switches.
        /// </summary>
        [Bindable(true)]
        public bool CanRemoveDomainFilesOnly() { return Properties.BoolOrDefault(Names.CanRemoveDomainFilesOnly, false).Value; }

        public References CanRemoveDomainFilesOnly(bool value) { Properties.Bool(Names.CanRemoveDomainFilesOnly, value); return this; }

        [Bindable(true)]
        public bool CanUpdate() { return Properties.BoolOrDefault(Names.CanUpdate, true).Value; }

        public References CanUpdate(bool value) { Properties.Bool(Names.CanUpdate, value); return this; }

        [Bindable(true)]
        public bool CanMarkupExtract() { return Properties.BoolOrDefault(Names.CanMarkupExtract, true).Value; }

        public References CanMarkupExtract(bool value) { Properties.Bool(Names.CanMarkupExtract, value); return this; }

        [Bindable(true)]
        public bool CanMarkup() { return Properties.BoolOrDefault(Names.CanMarkup, true).Value; }

        public References CanMarkup(bool value) { Properties.Bool(Names.CanMarkup, value); return this; }

        [Bindable(true)]
        public bool CanEdit() { return Properties.BoolOrDefault(Names.CanEdit, true).Value; }

        public References CanEdit(bool value) { Properties.Bool(Names.CanEdit, value); return this; }

        [Bindable(true)]
        public bool CanEditDescription() { return Properties.BoolOrDefault(Names.CanEditDescription, true).Value; }

        public References CanEditDescription(bool value) { Properties.Bool(Names.CanEditDescription, value); return this; }

        [Bindable(true)]
        public bool CanAdd() { return Properties.BoolOrDefault(Names.CanAdd, true).Value; }

        public References CanAdd(bool value) { Properties.Bool(Names.CanAdd, value); return this; }

        /// <summary>
        /// This switch uses a literal key, "CanAddAlnevanDoc", instead of a Names constant, so a
        /// rename must change the getter and setter together.
        /// </summary>
        [Bindable(true)]
        public bool CanAddAlnevanDoc() { return Properties.BoolOrDefault("CanAddAlnevanDoc", true).Value; }

        public References CanAddAlnevanDoc(bool value) { Properties.Bool("CanAddAlnevanDoc", value); return this; }

        [Bindable(true)]
        public bool CanOpen() { return Properties.BoolOrDefault(Names.CanOpen, true).Value; }

        public References CanOpen(bool value) { Properties.Bool(Names.CanOpen, value); return this; }

        [Bindable(true)]
        public bool CanManageCompositeDocuments() { return Properties.BoolOrDefault(Names.CanManageCompositeDocuments, true).Value; }

        public References CanManageCompositeDocuments(bool value) { Properties.Bool(Names.CanManageCompositeDocuments, value); return this; }

        [Bindable(true)]
        public bool CanManageApprovalCompositeDocuments() { return Properties.BoolOrDefault(Names.CanManageApprovalCompositeDocuments, true).Value; }

        public References CanManageApprovalCompositeDocuments(bool value) { Properties.Bool(Names.CanManageApprovalCompositeDocuments, value); return this; }

        /// <summary>
        /// Reads as false when unset.
        /// </summary>
        [Bindable(true)]
        public bool HasFormLetters() { return Properties.BoolOrDefault(Names.HasFormLetters, false).Value; }

        public References HasFormLetters(bool value) { Properties.Bool(Names.HasFormLetters, value); return this; }

        /// <summary>
        /// All additional paths are held in one string. Nothing here splits or checks it.
        /// </summary>
        [Bindable(true)]
        public string AdditionalReferencePaths() { return Properties.String(Names.AdditionalReferencePaths); }

        public References AdditionalReferencePaths(string paths) { Properties.String(Names.AdditionalReferencePaths, paths); return this; }

        [Bindable(true)]
        public Condition Where()
        {
            var conditionCollection = _whereConditions;

            // Returns null when no "Where" child was loaded or when it holds no condition;
            // otherwise it returns only the first condition.
            return conditionCollection == null ? null : conditionCollection.FirstOrDefault();
        }

        public override string Path()
        {
            var path = base.Path();

            // Both null and the empty string fall back, so an unset path reads as
            // "OutwardReferences". Any other base path is returned as it is.
            if(string.IsNullOrEmpty(path))
            {
                return "OutwardReferences";
            }

            return path;
        }

        [Bindable(true)]
        public IOrdered<ReferenceDocumentSource> DocumentSources()
        {
            // Callers get the shared empty ordered set while no document sources exist, never
            // null.
            return _documentSources ?? OrderedHelper<ReferenceDocumentSource>.Empty;
        }

        public References DocumentSource(ReferenceDocumentSource documentSource)
        {
            // The collection is created on the first add, under the "DocumentSources" child of
            // Properties.
            createDocumentSources();
            _documentSources.Add(documentSource);
            return this;
        }

        private void createDocumentSources()
        {
            _documentSources = _documentSources ?? new ReferenceDocumentSourceCollection(Properties.New(Names.DocumentSources));
        }

        [Bindable(true)]
        public ReferencesVersioning Versioning()
        {
            return _versioning;
        }

        public References Versioning(ReferencesVersioning versioning)
        {
            // The argument is wrapped in a new ReferencesVersioning, and that wrapper's properties
            // are stored under "Versioning". Versioning() then returns the wrapper, not the object
            // passed in.
            _versioning = new ReferencesVersioning(versioning);
            Properties.Properties(Names.Versioning, _versioning.Properties);

            return this;
        }

        [Bindable(true)]
        public ReferencesUpload Upload()
        {
            return _upload;
        }

        public References Upload(ReferencesUpload upload)
        {
            // Upload follows the same pattern: it wraps the argument and stores the wrapper's
            // properties under "Upload".
            _upload = new ReferencesUpload(upload);
            Properties.Properties(Names.Upload, _upload.Properties);

            return this;
        }

        [Bindable(true)]
        public IOrdered<PortableViewInclude> PortableViewIncludes()
        {
            // Returns the shared empty ordered set while no includes exist.
            return _portableViewIncludes ?? OrderedHelper<PortableViewInclude>.Empty;
        }

        public References PortableViewInclude(PortableViewInclude portableViewInclude)
        {
            createPortableViewIncludes();
            _portableViewIncludes.Add(portableViewInclude);
            return this;
        }

        private void createPortableViewIncludes()
        {
            // Creates the includes collection at most once, under "PortableViewIncludes".
            _portableViewIncludes = _portableViewIncludes ?? new PortableViewIncludeCollection(Properties.New(Names.PortableViewIncludes));
        }

        [Bindable(true)]
        public Collaboration Collaboration()
        {
            return _collaboration;
        }

        public References Collaboration(Collaboration collaboration)
        {
            // Unlike Versioning and Upload, the argument itself is cached. A null argument stores
            // null properties and clears the cached value.
            _collaboration = collaboration;
            Properties.Properties(Names.Collaboration, collaboration == null ? null : collaboration.Properties);

            return this;
        }

        #endregion Properties

        #region Construction

        public References() : base(Names.References) { }

        public References(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each nested part is rebuilt from its named child when present. A missing child
            // leaves that field as it was, so a part set before loading survives a load that lacks
            // it.
            var pc = Properties.Properties(Names.Where);

            if(pc!=null)
                _whereConditions = new ConditionCollection(pc);

            pc = Properties.Properties(Names.DocumentSources);

            if(pc!=null)
                _documentSources = new ReferenceDocumentSourceCollection(pc);

            pc = Properties.Properties(Names.Versioning);

            if(pc != null)
                _versioning = new ReferencesVersioning(pc);

            pc = Properties.Properties(Names.Upload);

            if(pc != null)
                _upload = new ReferencesUpload(pc);

            pc = Properties.Properties(Names.PortableViewIncludes);

            if(pc != null)
                _portableViewIncludes = new PortableViewIncludeCollection(pc);

            pc = Properties.Properties(Names.Collaboration);

            if(pc != null)
                _collaboration = new Collaboration(pc);
        }

        /// <summary>
        /// Creates the document source and portable-view include collections so both exist in the
        /// property store before a build, even when empty. The other parts stay null if never set.
        /// </summary>
        void IBuild.Prepare()
        {
            createDocumentSources();
            createPortableViewIncludes();
        }

        #endregion Construction

        /// <summary>
        /// Property keys. The string values are what gets stored, so changing one breaks reading
        /// definitions already saved under the old key.
        /// </summary>
        private static class Names
        {
            public const string References = "References";
            public const string CanDownload = "CanDownload";
            public const string CanRemove = "CanRemove";
            public const string CanUpdate = "CanUpdate";
            public const string CanMarkupExtract = "CanMarkupExtract";
            public const string CanMarkup = "CanMarkup";
            public const string CanRemoveDomainFilesOnly = "CanRemoveDomainFilesOnly";
            public const string CanEdit = "CanEdit";
            public const string CanEditDescription = "CanEditDescription";
            public const string CanAdd = "CanAdd";
            public const string CanOpen = "CanOpen";
            public const string CanManageCompositeDocuments = "CanManageCompositeDocuments";
            public const string CanManageApprovalCompositeDocuments = "CanManageApprovalCompositeDocuments";
            public const string HasFormLetters = "HasFormLetters";
            public const string AdditionalReferencePaths = "AdditionalReferencePaths";
            public const string Where = "Where";
            public const string DocumentSources = "DocumentSources";
            public const string InitialDisplayMode = "InitialDisplayMode";
            public const string Versioning = "Versioning";
            public const string Upload = "Upload";
            public const string PortableViewIncludes = "PortableViewIncludes";
            public const string Collaboration = "Collaboration";
        }
    }
}
