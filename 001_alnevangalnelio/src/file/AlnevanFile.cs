/*
 * Carries the data that describes one generated file for an entity: the entity and its
 * identifiers, the domain and partition it belongs to, a rendered view, an optional PDF file item,
 * the sender and a contact key, and whether it is the current version. It is a plain holder: every
 * member is a field-backed property with no checks, and no member derives one value from another.
 */
using System;

using alnevan.galnelio.entity;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.file
{
    public class AlnevanFile
    {
        private string _defaultReportName;
        /// <summary>
        /// Entity is stored apart from EntityDefName, EntityId and EntityInstanceId. Setting one
        /// does not update the others, so callers must keep them consistent themselves.
        /// </summary>
        private Entity _entity;
        private string _entityDefName;
        private ViewResult _fileView;
        private string _type;
        private long _domainId;
        private string _domainKey;
        private long _entityId;
        private long _entityInstanceId;
        private long _partitionId;
        private FileItem _pdfFile;
        private string _senderName;
        private EntityKey _communityContactKey;
        private bool _isCurrentVersion;

        /// <summary>
        /// Type and DefaultReportName start as empty strings rather than null, so callers can read
        /// them without a null check. The other strings and the keys stay null, and the numeric ids
        /// stay 0, until they are set.
        /// </summary>
        public AlnevanFile()
        {
            this.Type = string.Empty;
            this.DefaultReportName = string.Empty;
        }

        public string DefaultReportName
        {
            get { return this._defaultReportName; }
            set { this._defaultReportName = value; }
        }

        public Entity Entity
        {
            get { return this._entity; }
            set { this._entity = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }
        public ViewResult FileView
        {
            get { return this._fileView; }
            set { this._fileView = value; }
        }

        public string Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        public long DomainId
        {
            get { return this._domainId; }
            set { this._domainId = value; }
        }

        public string DomainKey
        {
            get { return this._domainKey; }
            set { this._domainKey = value; }
        }

        public long EntityId
        {
            get { return this._entityId; }
            set { this._entityId = value; }
        }

        public long EntityInstanceId
        {
            get { return this._entityInstanceId; }
            set { this._entityInstanceId = value; }
        }

        public long PartitionId
        {
            get { return this._partitionId; }
            set { this._partitionId = value; }
        }

        public FileItem PdfFile
        {
            get { return this._pdfFile; }
            set { this._pdfFile = value; }
        }

        public string SenderName
        {
            get { return this._senderName; }
            set { this._senderName = value; }
        }

        public EntityKey CommunityContactKey
        {
            get { return this._communityContactKey; }
            set { this._communityContactKey = value; }
        }

		public bool IsCurrentVersion
		{
			get { return _isCurrentVersion; }
			set { _isCurrentVersion = value; }
		}
    }
}
