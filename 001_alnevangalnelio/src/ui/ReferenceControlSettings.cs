/*
 * Carries the switches and lookup keys for a reference control: permission flags such as add,
 * edit, update, remove, open and download, markup and thumbnail options, send behaviour, and the
 * data sources and keys used for reference types and child references. The default constructor
 * fills in the reference type data source and the four default type keys from the system
 * constants. The copy constructor copies every property declared in this class, one at a time. All
 * of them are strings, bools or BooleanType values, so nothing mutable declared here is shared
 * between a copy and its source.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    public class ReferenceControlSettings : ControlSettings
    {
        //System Defined Reference Types
        public const string SystemDefaultReferenceTypeKey = "SupportingDocument";
        /// <summary>
        /// These constants, together with SystemDefaultReferenceTypeKey above, are what the default
        /// constructor assigns to the four Default...ReferenceTypeKey properties. Because they are
        /// const, their values are compiled into any code that references them.
        /// </summary>
        public const string SystemDefaultCompositeReferenceTypeKey = "CompositeDocument";
        public const string SystemDefaultFormLetterReferenceTypeKey = "FormLetterDocument";
        public const string SystemViewReferenceTypeKey = "View";

        #region Constructors
        /// <summary>
        /// Sets ReferenceTypeDataSource to a fixed lookup name and each default key to its matching
        /// system constant. Every permission flag stays false, except AlwaysIncludeOnSend and
        /// AlwaysIncludeMarkupOnSend, which start true from their field initializers.
        /// </summary>
        public ReferenceControlSettings()
        {
            ReferenceTypeDataSource = "alnevan_Reference.ReferenceTypeLookup";
            DefaultReferenceTypeKey = SystemDefaultReferenceTypeKey;
            DefaultCompositeReferenceTypeKey = SystemDefaultCompositeReferenceTypeKey;
            DefaultFormLetterReferenceTypeKey = SystemDefaultFormLetterReferenceTypeKey;
            DefaultViewReferenceTypeKey = SystemViewReferenceTypeKey;
        }
        /// <summary>
        /// The field initializers run first, so the two send flags are briefly true, and then every
        /// property is overwritten from the source. For example, a source with AlwaysIncludeOnSend
        /// false yields a copy with false. The source must be non-null. Strings are shared by
        /// reference, which does no harm because strings are immutable.
        /// </summary>
        public ReferenceControlSettings(ReferenceControlSettings referenceControlSettings)
        {
            this.CanManageCompositeDocuments = referenceControlSettings.CanManageCompositeDocuments;
            this.CanAddFormLetters = referenceControlSettings.CanAddFormLetters;
            this.ShowThumbnails = referenceControlSettings.ShowThumbnails;
            this.CanToggleThumbnails = referenceControlSettings.CanToggleThumbnails;
            this.CanAdd = referenceControlSettings.CanAdd;
            this.CanEdit = referenceControlSettings.CanEdit;
            this.CanUpdate = referenceControlSettings.CanUpdate;
            this.CanRemove = referenceControlSettings.CanRemove;
            this.CanRemoveDomainFilesOnly = referenceControlSettings.CanRemoveDomainFilesOnly;
            this.CanMarkupExtract = referenceControlSettings.CanMarkupExtract;
            this.MarkupExtractLabel = referenceControlSettings.MarkupExtractLabel;
            this.CanMarkup = referenceControlSettings.CanMarkup;
            this.CanOpen = referenceControlSettings.CanOpen;
            this.CanDownload = referenceControlSettings.CanDownload;
            this.ReferenceTypeDataSource = referenceControlSettings.ReferenceTypeDataSource;
            this.DefaultReferenceTypeKey = referenceControlSettings.DefaultReferenceTypeKey;
            this.DefaultCompositeReferenceTypeKey = referenceControlSettings.DefaultCompositeReferenceTypeKey;
            this.DefaultFormLetterReferenceTypeKey = referenceControlSettings.DefaultFormLetterReferenceTypeKey;
            this.DefaultViewReferenceTypeKey = referenceControlSettings.DefaultViewReferenceTypeKey;
            this.AlwaysIncludeOnSend = referenceControlSettings.AlwaysIncludeOnSend;
            this.AlwaysIncludeMarkupOnSend = referenceControlSettings.AlwaysIncludeMarkupOnSend;
            this.AppName = referenceControlSettings.AppName;
            this.EntityDefName = referenceControlSettings.EntityDefName;
            this.IncludeChildReferences = referenceControlSettings.IncludeChildReferences;
            this.ChildReferencesDataSource = referenceControlSettings.ChildReferencesDataSource;
            this.ChildrenDataSourceField = referenceControlSettings.ChildrenDataSourceField;
            this.ChildrenReferencesDataSourceField = referenceControlSettings.ChildrenReferencesDataSourceField;
        }

        #endregion

        #region Properties
        public bool CanManageCompositeDocuments
        {
            get { return _canManageCompositeDocuments; }
            set { _canManageCompositeDocuments = value; }
        }

        public bool ShowThumbnails
        {
            get { return _showThumbnails; }
            set { _showThumbnails = value; }
        }

        public bool CanToggleThumbnails
        {
            get { return _canToggleThumbnails; }
            set { _canToggleThumbnails = value; }
        }

        public bool CanAddFormLetters
        {
            get { return _canAddFormLetters; }
            set { _canAddFormLetters = value; }
        }

        public bool CanAdd
        {
            get { return _canAdd; }
            set { _canAdd = value; }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; }
        }

        public bool CanUpdate
        {
            get { return _canUpdate; }
            set { _canUpdate = value; }
        }

        public bool CanRemove
        {
            get { return _canRemove; }
            set { _canRemove = value; }
        }

        /// <summary>
        /// This flag is stored separately from CanRemove, and this class enforces no relation
        /// between the two.
        /// </summary>
        public bool CanRemoveDomainFilesOnly
        {
            get { return _canRemoveDomainFilesOnly; }
            set { _canRemoveDomainFilesOnly = value; }
        }

        public bool CanMarkup
        {
            get { return _canMarkup; }
            set { _canMarkup = value; }
        }

        /// <summary>
        /// Unlike the other Can... flags, this one is a BooleanType rather than a bool, so code
        /// reading it must handle BooleanType values instead of true and false. It is copied
        /// together with MarkupExtractLabel.
        /// </summary>
        public BooleanType CanMarkupExtract
        {
            get { return _canMarkupExtract; }
            set { _canMarkupExtract = value; }
        }

        public string MarkupExtractLabel
        {
            get { return _markupExtractLabel; }
            set { _markupExtractLabel = value; }
        }

        public bool CanOpen
        {
            get { return _canOpen; }
            set { _canOpen = value; }
        }

        public bool CanDownload
        {
            get { return _canDownload; }
            set { _canDownload = value; }
        }

        /// <summary>
        /// Only the parameterless constructor gives this property a value. If it is later set to
        /// null, copies keep that null.
        /// </summary>
        public string ReferenceTypeDataSource
        {
            get { return _referenceTypeDataSource; }
            set { _referenceTypeDataSource = value; }
        }

        /// <summary>
        /// Defaults to SystemDefaultReferenceTypeKey. The composite, form letter and view keys
        /// below follow the same pattern, each with its own constant.
        /// </summary>
        public string DefaultReferenceTypeKey
        {
            get { return _defaultReferenceTypeKey; }
            set { _defaultReferenceTypeKey = value; }
        }

        public bool AlwaysIncludeOnSend
        {
            get { return _alwaysIncludeOnSend; }
            set { _alwaysIncludeOnSend = value; }
        }

        public bool AlwaysIncludeMarkupOnSend
        {
            get { return _alwaysIncludeMarkupOnSend; }
            set { _alwaysIncludeMarkupOnSend = value; }
        }

        public string DefaultCompositeReferenceTypeKey
        {
            get { return _defaultCompositeReferenceTypeKey; }
            set { _defaultCompositeReferenceTypeKey = value; }
        }

        public string DefaultFormLetterReferenceTypeKey
        {
            get { return _defaultFormLetterReferenceTypeKey; }
            set { _defaultFormLetterReferenceTypeKey = value; }
        }

        public string DefaultViewReferenceTypeKey
        {
            get { return _defaultViewReferenceTypeKey; }
            set { _defaultViewReferenceTypeKey = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        /// <summary>
        /// Stored next to ChildReferencesDataSource and the two field names below. This class does
        /// not check that those names are set when the flag is true.
        /// </summary>
        public bool IncludeChildReferences
        {
            get { return _includeChildReferences; }
            set { _includeChildReferences = value; }
        }

        public string ChildReferencesDataSource
        {
            get { return _childReferencesDataSource; }
            set { _childReferencesDataSource = value; }
        }

        public string ChildrenDataSourceField
        {
            get { return _childrenDataSourceField; }
            set { _childrenDataSourceField = value; }
        }

        public string ChildrenReferencesDataSourceField
        {
            get { return _childrenReferencesDataSourceField; }
            set { _childrenReferencesDataSourceField = value; }
        }
        #endregion

        #region Fields
        private bool _canManageCompositeDocuments;
        private bool _showThumbnails;
        private bool _canToggleThumbnails;
        private bool _canAddFormLetters;
        private bool _canAdd;
        private bool _canEdit;
        private bool _canUpdate;
        private bool _canRemove;
        private bool _canRemoveDomainFilesOnly;
        private bool _canMarkup;
        private BooleanType _canMarkupExtract;
        private string _markupExtractLabel;
        private bool _canOpen;
        private bool _canDownload;
        private string _referenceTypeDataSource;
        private string _defaultReferenceTypeKey;
        /// <summary>
        /// Because these two are initialized to true here rather than in a constructor, both
        /// constructors see true before their bodies run. Only the copy constructor then replaces
        /// the value.
        /// </summary>
        private bool _alwaysIncludeOnSend = true;
        private bool _alwaysIncludeMarkupOnSend = true;
        private string _defaultCompositeReferenceTypeKey;
        private string _defaultFormLetterReferenceTypeKey;
        private string _defaultViewReferenceTypeKey;
        private string _entityDefName;
        private string _appName;
        private bool _includeChildReferences;
        private string _childReferencesDataSource;
        private string _childrenDataSourceField;
        private string _childrenReferencesDataSourceField;
        #endregion
    }
}
