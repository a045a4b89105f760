/*
 * Describes a referenced item: its source file and entity sets, display text, send flags and, when
 * IsComposite is true, a list of CompositeReferenceItem children. Most properties are plain
 * fields. PageCount and SizeInBytes return either stored values or the SourceFile's values,
 * depending on IsDocumentSource. For composites, IsCurrent is worked out from the children and
 * cached. IsCurrentDisplay follows IsCurrent until it is set explicitly. The copy constructor
 * gives the copy a new Key but keeps ClientId and Identifier, and shares the file, entity sets and
 * child item objects.
 */
using System;
using alnevan.galnelio.file;
using alnevan.galnelio.entity;
using System.Linq;
using System.Collections.Generic;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.reference
{
    public class Reference
    {
        private List<CompositeReferenceItem> _items = null;
        private bool _isCurrent;
        private FileItem _sourceFile = null;
        private Entity _sourceFileEntity = null;
        private string _createSource;
        private string _creatorDomainKey;
        private string _description;
        private string _displayValue;
        private bool _includeOnSend;
        private bool _includeMarkupOnSend;
        private EntityKey _key;
        private string _clientId;
        private DateTime _sourceLastUpdated;
        private long _originalInstanceId;
        private string _referenceType;        
        private EntityData _sourceEntityData;
        private EntityData _referenceEntityData;
        private EntitySet _sourceEntity;
        private EntitySet _referenceEntity;
        private bool _isComposite;
        private bool _isTemplate;
        private bool _isDocumentSource;
        private long _pageCount;
        private long? _sizeInBytes;
        /// <summary>
        /// _isCurrentDisplay follows writes to IsCurrent until the IsCurrentDisplay setter sets
        /// _isCurrentDisplaySet. From then on, IsCurrent writes no longer change it.
        /// </summary>
        private bool _isCurrentDisplay;
        private bool _isCurrentDisplaySet;
        private bool _isRemoved;
        private bool _compositeRequiresRender;

        public Guid Identifier { get; set; }
        public long Id { get; set; }

		/// <summary>
		/// Gives every new instance a fresh key, a random GUID as ClientId, an empty FileItem, an
		/// empty EntitySet and an empty item list. ReferenceEntity stays null, so IsReference is
		/// false until it is assigned.
		/// </summary>
		public Reference()
        {
            Key = new EntityKey();
            ClientId = Guid.NewGuid().ToString();
            SourceFile = new FileItem();
            SourceEntity = new EntitySet();
            Items = new List<CompositeReferenceItem>();
        }

        /// <summary>
        /// IsComposite is copied before IsCurrent, so for a composite the IsCurrent setter ignores
        /// the value and the getter recomputes it from Items. For a non-composite, the setter also
        /// seeds _isCurrentDisplay. Reading reference.IsCurrent on a composite source refreshes
        /// that source's cached flag. IsDocumentSource, page count, size, entity data, Id and an
        /// explicit IsCurrentDisplay are not copied.
        /// </summary>
        public Reference(Reference reference)
        {
            Identifier = reference.Identifier;
            CreateSource = reference.CreateSource;
            CreatorDomainKey = reference.CreatorDomainKey;
            SourceFile = reference.SourceFile;
            SourceFileEntity = reference.SourceFileEntity;
            Description = reference.Description;
            DisplayValue = reference.DisplayValue;
            IncludeOnSend = reference.IncludeOnSend;
            IncludeMarkupOnSend = reference.IncludeMarkupOnSend;
            // A new key means the copy does not share entity identity with the source, even though
            // ClientId below is copied unchanged.
            Key = new EntityKey();
            SourceLastUpdated = reference.SourceLastUpdated;
            OriginalInstanceId = reference.OriginalInstanceId;
            ReferenceType = reference.ReferenceType;
            SourceEntity = reference.SourceEntity;
            ReferenceEntity = reference.ReferenceEntity;
            ClientId = reference.ClientId;
            IsComposite = reference.IsComposite;
            IsTemplate = reference.IsTemplate;
            IsCurrent = reference.IsCurrent;
            IsRemoved = reference.IsRemoved;
            CompositeRequiresRender = reference.CompositeRequiresRender;

            // Copies the list but not the items: adding to or removing from the copy's list leaves
            // the source alone, while edits to an item show in both. AddRange throws if the
            // source's Items is null.
            Items = new List<CompositeReferenceItem>();
            Items.AddRange(reference.Items);
        }

		public FileItem SourceFile {
            get { return _sourceFile; }
            set { _sourceFile = value; }
        }

        public Entity SourceFileEntity
        {
            get { return _sourceFileEntity; }
            set { _sourceFileEntity = value; }
        }

        public string CreateSource {
            get { return _createSource; }
            set { _createSource = value; }
        }

        public string CreatorDomainKey {
            get { return _creatorDomainKey; }
            set { _creatorDomainKey = value; }
        }

        public string Description {
            get { return _description; }
            set { _description = value; }
        }

        public string DisplayValue {
            get { return _displayValue; }
            set { _displayValue = value; }
        }

        public bool IncludeOnSend {
            get { return _includeOnSend; }
            set { _includeOnSend = value; }
        }

        public bool IncludeMarkupOnSend {
            get { return _includeMarkupOnSend; }
            set { _includeMarkupOnSend = value; }
        }

        public EntityKey Key {
            get { return _key; }
            set { _key = value; }
        }

        public string ClientId {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public DateTime SourceLastUpdated {
            get { return _sourceLastUpdated; }
            set { _sourceLastUpdated = value; }
        }

        public long OriginalInstanceId {
            get { return _originalInstanceId; }
            set { _originalInstanceId = value; }
        }

        public string ReferenceType {
            get { return _referenceType; }
            set { _referenceType = value; }
        }

        public EntityData SourceEntityData {
            get { return _sourceEntityData; }
            set { _sourceEntityData = value; }
        }

        public EntityData ReferenceEntityData
        {
            get { return _referenceEntityData; }
            set { _referenceEntityData = value; }
        }

        public EntitySet SourceEntity {
            get { return _sourceEntity; }
            set { _sourceEntity = value; }
        }

        public EntitySet ReferenceEntity {
            get { return _referenceEntity; }
            set { _referenceEntity = value; }
        }

        public bool IsComposite {
            get { return _isComposite; }
            set { _isComposite = value; }
        }

        public bool IsTemplate {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }

        public bool IsDocumentSource {
            get { return _isDocumentSource; }
            set { _isDocumentSource = value; }
        }

        /// <summary>
        /// When IsDocumentSource is false, the stored value is ignored. With SourceFile.PageCount
        /// at 12 the getter returns 12 whatever was set, and with no SourceFile it returns 0.
        /// </summary>
        public long PageCount {
            get {
                long pageCount = 0;
                if (IsDocumentSource) return _pageCount;
                if (SourceFile != null) {
                    pageCount = SourceFile.PageCount;
                }
                return pageCount;
            }
            set { _pageCount = value; }
        }

        /// <summary>
        /// Works like PageCount: the stored size is used only for document sources; otherwise the
        /// size is the SourceFile's Size, or null when there is no SourceFile.
        /// </summary>
        public long? SizeInBytes {
            get {
                long? size = null;
                if (IsDocumentSource) return _sizeInBytes;
                if (SourceFile != null) {
                    size = SourceFile.Size;
                }
                return size;
            }
            set { _sizeInBytes = value; }
        }

        /// <summary>
        /// For a composite, starts as true and becomes false at the first child whose reference is
        /// present, not removed, and either not current itself (checked recursively) or no longer
        /// at the instance id the item recorded. For example, an item that recorded 7 while its
        /// reference is now at 8 makes it false. No items means true. Each read also overwrites
        /// _isCurrent.
        /// </summary>
        public bool IsCurrent {
            get {
                if (IsComposite) {
                    bool isCurrent = true;
                    if (Items != null && Items.Any()) {
                        foreach (CompositeReferenceItem item in Items) {
                            if (item.ItemReference != null && !item.ItemReference.IsRemoved) {
                                if (!item.ItemReference.IsCurrent || item.ReferenceOriginalInstanceId != item.ItemReference.OriginalInstanceId) {
                                    isCurrent = false;
                                    break;
                                }
                            }
                        }
                    }
                    _isCurrent = isCurrent;
                }

                return _isCurrent;
            }

            // Writes are ignored for composites, because their value is always computed.
            set {
                if (!IsComposite) {
                    _isCurrent = value;
                    if (!_isCurrentDisplaySet) _isCurrentDisplay = value;
                }
            }
        }

        /// <summary>
        /// Composites always show the computed IsCurrent, and their setter does nothing.
        /// Non-composites return the tracked display flag.
        /// </summary>
        public bool IsCurrentDisplay {
            get { return IsComposite ? IsCurrent : _isCurrentDisplay; }
            set {
                if (!IsComposite) {
                    _isCurrentDisplaySet = true;
                    _isCurrentDisplay = value;
                }
            }
        }

        public bool IsRemoved
        {
            get { return _isRemoved; }
            set { _isRemoved = value; }
        }

        public bool CompositeRequiresRender
        {
            get { return _compositeRequiresRender; }
            set { _compositeRequiresRender = value; }
        }

        public List<CompositeReferenceItem> Items {
            get { return _items; }
            set { _items = value;}
        }

        /// <summary>
        /// True only when a SourceEntity exists and holds at least one entity.
        /// </summary>
        public bool HasEntity
        {
            get { return SourceEntity != null && SourceEntity.Entities.Any(); }
        }

        public bool IsReference
        {
            get { return ReferenceEntity != null && ReferenceEntity.Entities.Any(); }
        }
    }
}
