/*
 * Describes one stored file as it moves between client, storage and server: names and batch
 * location, storage paths, version and preview data, encryption settings, markups and comments.
 * FileItem is mostly field-backed properties. Its logic sits in three places: the constructors,
 * which build empty Markups, Comments and SaveOptions; the copy constructor, which clones markups
 * and save options and copies most scalar fields; and SetSourceFileItem, which walks a chain of
 * source items to its root and keeps a copy of that root. FileItemExtensions.SearchPerCulture
 * picks a resource file by the culture parts of its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

using Newtonsoft.Json;

using alnevan.galnelio.accessLevel;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.feature;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
	[Bindable(true)]
	public class FileItem
	{
		private FileItem _markupFile;

		long _sizeInBytes;
		Entity _entity;
		string _batchId;
		string _batchFileName;
		string _createdByDisplayName;
		Guid _createdByPersonId;
		DateTime _createdDateTime;
		string _extension;
		FileItem _sourceFileItem;
		string _fileName;
		Guid _guid;
		long _id;
		long _portableViewFileInstance;
		bool _isShared;
		bool _markupEnabled;
		List<FileMarkup> _markups;
		bool _isDocument;
		ResourceContext _resourceContext;
		EntityKey _sourceEntityKey;
		string _viewName;
		string _reportName;
		string _checksum;
		Stream _stream;
		FileSaveOptions _saveOptions;
		int _version;
		long _versionId;
		long _fileId;
		long _copyFileDataFromVersionId;
		string _saveAction;
		string _actionIdList;
		PreviewStatus _previewStatus;
		long _pageCount;
		string _previewStatusLabel;
		bool _hasMarkup;
		long _createdDefaultDomainId;
		long _createdDomainUserId;
		List<string> _comments;
		Entity _contributor;
		DateTime _contributionDateTime;
		string _sourceDomainKey;

		/// <summary>
		/// Encryption settings default to unencrypted, certificate id 0 and no parameters id. The
		/// copy constructor carries all of them over.
		/// </summary>
		public bool IsEncrypted { get; set; } = false;
		public long DomainEncryptionCertificateId { get; set; } = 0;

		/// <summary>
		/// Excluded from Json.NET serialization, so the key does not travel in JSON. The copy
		/// constructor shares the same array rather than cloning it.
		/// </summary>
		[JsonIgnore]
		public byte[] EncodedEncryptionKey { get; set; } = null;

		public int EncryptionProvider { get; set; }

		/// <summary>
		/// The ID of the associated DomainEncryptionParameters record.
		/// </summary>
		public long? DomainEncryptionParametersId { get; set;} = null;

		public string PlanGridETag { get; set; }
		public string FieldWireETag { get; set; }

		/// <summary>
		/// Optional text to be used for applying a watermark file.
		/// </summary>
		public string CompositeWatermarkText { get; set; }

		public string TempDecryptedFilePath { get; set; }

		/// <summary>
		/// The copy constructor carries TempDecryptedFilePath over but not TempEncryptedFilePath.
		/// </summary>
		public string TempEncryptedFilePath { get; set; }
		/// <summary>
		/// Public backing field for AccessLevel. It stays null unless assigned, and the copy
		/// constructor does not carry it over.
		/// </summary>
		public System.Nullable<EntityAccessLevel> _accessLevell; 
		/// <summary>
		/// Markups, Comments and SaveOptions start non-null here, and both other constructors chain
		/// to this one. Code such as CommentText can therefore iterate Comments without a check,
		/// unless a caller later sets it to null.
		/// </summary>
		public FileItem()
		{
			this.Markups = new List<FileMarkup>();
			this.SaveOptions = new FileSaveOptions();
			this.Comments = new List<string>();
			this.Size = -1; // initial default is -1 because 0.byte size files are valid
		}

		/// <summary>
		/// Records the domain the item came from. SetSourceFileItem later requires SourceDomainKey
		/// to be non-null on the root source item.
		/// </summary>
		public FileItem(string domainKey)
			: this()
		{
			this.SourceDomainKey = domainKey;
		}

		/// <summary>
		/// Makes a new item from fileItem, copying scalar, path, version, preview, encryption and
		/// ETag values. Entity, MarkupFile, SourceFileItem, Stream and FileWrapper are not carried
		/// over, nor are Checksum, SaveAction, ActionIdList, RenderStoragePath and AccessLevel.
		/// fileItem must be non-null and must have non-null Comments and SaveOptions, since both
		/// are read without a check. copyKeys affects only the markup keys.
		/// </summary>
		public FileItem(FileItem fileItem, bool copyKeys)
			: this()
		{
			this.BatchDomainKey = fileItem.BatchDomainKey;
			this.BatchId = fileItem.BatchId;
			this.BatchFileName = fileItem.BatchFileName;
			this.BatchFolderPath = fileItem.BatchFolderPath;
			this.ZipFolderPath = fileItem.ZipFolderPath;
			this.CopyFileDataFromVersionId = fileItem.CopyFileDataFromVersionId;
			this.CreatedByPersonId = fileItem.CreatedByPersonId;
			this.CreatedByDisplayName = fileItem.CreatedByDisplayName;
			this.CreatedDateTime = fileItem.CreatedDateTime;
			this.Extension = fileItem.Extension;
			this.FileName = fileItem.FileName;
			this.Guid = fileItem.Guid;
			this.Id = fileItem.Id;
			this.PortableViewFileInstance = fileItem.PortableViewFileInstance;
			this.IsShared = fileItem.IsShared;
			this.MarkupEnabled = fileItem.MarkupEnabled;
			this.IsDocument = fileItem.IsDocument;
			this.ResourceContext = fileItem.ResourceContext;
			this.Size = fileItem.Size;
			this.SecondaryStoragePath = fileItem.SecondaryStoragePath;
			this.StoragePath = fileItem.StoragePath;
			this.Version = fileItem.Version;
			this.VersionId = fileItem.VersionId;
			this.FileId = fileItem.FileId;
			this.PreviewStatus = fileItem.PreviewStatus;
			this.PageCount = fileItem.PageCount;
			this.PreviewStatusLabel = fileItem.PreviewStatusLabel;
			this.HasMarkup = fileItem.HasMarkup;
			this.CreatedDefaultDomainId = fileItem.CreatedDefaultDomainId;
			this.SourceEntityKey = fileItem.SourceEntityKey;
			this.CreatedDomainUserId = fileItem.CreatedDomainUserId;
			this.PlanGridETag = fileItem.PlanGridETag;
			this.FieldWireETag = fileItem.FieldWireETag;
			this.TemplateSignatureTabsText = fileItem.TemplateSignatureTabsText;

			// Markups are rebuilt one by one through FileMarkup's copy constructor, so the new
			// list holds new markup objects. A null source list leaves an empty one.
			this.Markups = new List<FileMarkup>();
			if (fileItem.Markups != null)
			{
				foreach (FileMarkup m in fileItem.Markups)
				{
					this.Markups.Add(new FileMarkup(m, copyKeys));
				}
			}

			// A new FileSaveOptions, so changing the copy's save options leaves the source's
			// unchanged.
			this.SaveOptions = new FileSaveOptions(fileItem.SaveOptions);
			
			this.ReportName = fileItem.ReportName;
			this.ViewName = fileItem.ViewName;
		
			// A new list holding the same strings, so adding to it leaves the source's list
			// unchanged.
			this.Comments = new List<string>(fileItem.Comments);
	
			this.Contributor = fileItem.Contributor;
			this.ContributionDateTime = fileItem.ContributionDateTime;

			this.IsEncrypted = fileItem.IsEncrypted;
			this.DomainEncryptionCertificateId = fileItem.DomainEncryptionCertificateId;
			this.TempDecryptedFilePath = fileItem.TempDecryptedFilePath;
			this.EncodedEncryptionKey = fileItem.EncodedEncryptionKey;
			this.EncryptionProvider = fileItem.EncryptionProvider;
			this.DomainEncryptionParametersId = fileItem.DomainEncryptionParametersId;
			
			this.SourceDomainKey = fileItem.SourceDomainKey;

			this.OfflineSyncId = fileItem.OfflineSyncId;
		}

		public FileItem MarkupFile
		{
			get { return _markupFile; }
			set { _markupFile = value; }
		}

		public Entity Entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		public string BatchDomainKey { get; set; }

		public string BatchId
		{
			get { return _batchId; }
			set { _batchId = value; }
		}

		public string BatchFileName
		{
			get { return _batchFileName; }
			set { _batchFileName = value; }
		}

		public string BatchFolderPath { get; set; }

		public string ZipFolderPath { get; set; }

		public string CreatedByDisplayName
		{
			get { return _createdByDisplayName; }
			set { _createdByDisplayName = value; }
		}

		public Guid CreatedByPersonId
		{
			get { return _createdByPersonId; }
			set { _createdByPersonId = value; }
		}

		public DateTime CreatedDateTime
		{
			get { return _createdDateTime; }
			set { _createdDateTime = value; }
		}
		public string Extension
		{
			get { return _extension; }
			set { _extension = value; }
		}
		public FileItem SourceFileItem
		{
			get { return _sourceFileItem; }
			set { _sourceFileItem = value; }
		}
		[Bindable(true)]
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		public Guid Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		public long PortableViewFileInstance
		{
			get { return _portableViewFileInstance; }
			set { _portableViewFileInstance = value; }
		}

		public bool IsShared
		{
			get { return _isShared; }
			set { _isShared = value; }
		}
		[Bindable(true)]
		public bool MarkupEnabled
		{
			get { return _markupEnabled; }
			set { _markupEnabled = value; }
		}

		public List<FileMarkup> Markups
		{
			get { return _markups; }
			set { _markups = value; }
		}
		public bool IsDocument
		{
			get { return _isDocument; }
			set { _isDocument = value; }
		}
		[Bindable(true)]
		public ResourceContext ResourceContext
		{
			get { return _resourceContext; }
			set { _resourceContext = value; }
		}

		/// <summary>
		/// This is the entity that the files are attached to, pointing to its parent
		/// </summary>
		public EntityKey SourceEntityKey
		{
			get { return _sourceEntityKey; }
			set { _sourceEntityKey = value; }
		}
		public string ViewName { get => _viewName; set => _viewName = value; }
		public string ReportName { get => _reportName; set => _reportName = value; }
		public string Checksum { get => _checksum; set => _checksum = value; }

		/// <summary>
		/// True only for a "alnevan" extension, matched case-insensitively and without a leading
		/// dot.
		/// </summary>
		[JsonIgnore]
		public bool IsAlnevanDocument
		{
			get
			{
				// Looks only at Extension, while AlnevanDocumentHelper.FileItemIsAlnevanDocument
				// checks IsDocument and the FileName suffix, so the two can disagree for the same
				// item.
				return !string.IsNullOrEmpty(this.Extension) && this.Extension.ToLower() == "alnevan";
			}
		}

		[JsonIgnore]
		public bool IsPortableView
		{
			get
			{
				// AlnevanDocumentHelper.AddAttachment uses this to mark an attachment as
				// PortableView. Either a ViewName or a ReportName is enough: ReportName "Summary"
				// with no ViewName gives true.
				return !string.IsNullOrEmpty(this.ViewName) || !string.IsNullOrEmpty(this.ReportName);
			}
		}

		/// <summary>
		/// Virtual, so a subclass may supply the size another way. The base keeps the value in
		/// _sizeInBytes, which the copy constructor carries over, including the -1 start value.
		/// </summary>
		[Bindable(true)]
		public virtual long Size
		{
			get
			{
				return _sizeInBytes;
			}
			set
			{
				_sizeInBytes = value;
			}
		}

		/// <summary>
		/// This is the secondary storage path, which is usually a network share
		/// </summary>
		public string SecondaryStoragePath { get; set; }

		/// <summary>
		/// This is the storage path, which is usually a local path (i.e. E:\MyStorage\MyDomain\18-10-30)
		/// </summary>
		public string StoragePath { get; set; }

		public string RenderStoragePath { get; set; }

		[JsonIgnore]
		public Stream Stream 
		{
			get { return _stream; }
			set { _stream = value; }
		}
		public FileSaveOptions SaveOptions
		{
			get { return _saveOptions; }
			set { _saveOptions = value; }
		}

		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}

		public long VersionId
		{
			get { return _versionId; }
			set { _versionId = value; }
		}

		public long FileId
		{
			get { return _fileId; }
			set { _fileId = value; }
		}

		public long CopyFileDataFromVersionId
		{
			get { return _copyFileDataFromVersionId; }
			set { _copyFileDataFromVersionId = value; }
		}

		public string SaveAction
		{
			get { return _saveAction; }
			set { _saveAction = value; }
		}

		public string ActionIdList
		{
			get { return _actionIdList; }
			set { _actionIdList = value; }
		}

		[Bindable(true)]
		public PreviewStatus PreviewStatus
		{
			get { return _previewStatus; }
			set { _previewStatus = value; }
		}

		public long PageCount
		{
			get { return _pageCount; }
			set { _pageCount = value; }
		}

		public string PreviewStatusLabel
		{
			get { return _previewStatusLabel; }
			set { _previewStatusLabel = value; }
		}

		public bool HasMarkup
		{
			get { return _hasMarkup; }
			set { _hasMarkup = value; }
		}

		public long CreatedDefaultDomainId
		{
			get { return _createdDefaultDomainId; }
			set { _createdDefaultDomainId = value; }
		}

		public long CreatedDomainUserId
		{
			get { return _createdDomainUserId; }
			set { _createdDomainUserId = value; }
		}

		public List<string> Comments
		{
			get { return _comments; }
			set { _comments = value; }
		}

		[JsonIgnore]
		public string CommentText
		{
			get
			{
				// Joins Comments with "; ", adding the separator only once some text has been
				// written. ["a", "b"] gives "a; b", while ["", "b"] gives "b", because the empty
				// first entry leaves the builder empty.
				StringBuilder sb = new StringBuilder();
				foreach (string comment in this.Comments)
				{
					if (sb.Length > 0)
					{
						sb.Append("; ");
					}
					sb.Append(comment);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// This is the contribution attribute. When a file is attached to entity, entity contributor got saved as a separate entity. 
		/// This should reference that contributor contactKey.
		/// </summary>
		public Entity Contributor
		{
			get { return _contributor; }
			set { _contributor = value; }
		}
		/// <summary>
		/// This is the contribution time attribute. When a file is attached to entity, entity contribution time got saved as a separate entity. 
		/// This should reference that contribution time.
		/// </summary>
		public DateTime ContributionDateTime
		{
			get { return _contributionDateTime; }
			set { _contributionDateTime = value; }
		}
		/// <summary>
		/// This function will do null check and string comparison internally
		/// </summary>
		/// <param name="fileItem">Instance of Files class that we're comparing to</param>
		/// <returns>True if it's a match, false if it does not</returns>
		public bool IsFileItemMatch(FileItem fileItem)
		{
			// Both names must be non-null and non-empty, and the comparison is ordinal and
			// case-sensitive. "A.pdf" and "a.pdf" do not match, and two items with empty names
			// never match. The argument itself must be non-null.
			if ((!string.IsNullOrEmpty(FileName)) && (!string.IsNullOrEmpty(fileItem.FileName)))
			{
				return FileName.Equals(fileItem.FileName);
			}
			return false;
		}

		/// <summary>
		/// Domain Key where this file item originated from e.g. when a signed file is the result of a DocuSign Transform process.
		/// </summary>
		public string SourceDomainKey
		{
			get { return _sourceDomainKey; }
			set { _sourceDomainKey = value; }
		}
		public Guid? OfflineSyncId { get; set; }

		/// <summary>
		/// Template signature tabs as Text.
		/// </summary>
		public string TemplateSignatureTabsText { get; set; }

        /// <summary>
        /// Stores a copy of the root of sourceFileItem's source chain. For A whose SourceFileItem
        /// is B, where B's is C and C has none, it stores a copy of C. The copy is made with
        /// copyKeys true, so markup keys are kept. The copy constructor leaves the copy's
        /// SourceFileItem null, so the stored item is always a chain root. It throws for a null
        /// argument or when the root's SourceDomainKey is null; an empty key passes.
        /// </summary>
        public void SetSourceFileItem(FileItem sourceFileItem)
		{
			if (sourceFileItem == null)
			{
				throw new Exception("File Data Exception");
			}

			// Keep root file item as source
			if (sourceFileItem.SourceFileItem != null)
			{
				SetSourceFileItem(sourceFileItem.SourceFileItem);
				return;
			}

			// SourceDomainKey is required
			if (sourceFileItem.SourceDomainKey == null)
			{
				throw new Exception("File Data Exception");
			}

			_sourceFileItem = new FileItem(sourceFileItem, true);
		}

        /// <summary>
        /// Reads and writes the public field _accessLevell, so code can reach the same value by
        /// either name.
        /// </summary>
        public EntityAccessLevel? AccessLevel { get => _accessLevell; set => _accessLevell = value; }

		[JsonIgnore]
		public object FileWrapper { get; set; }
	}

	public static class FileItemExtensions
	{
		/// <summary>
		/// Returns the first file whose name has exactly four dot-separated parts, with the culture
		/// code second and the formatting culture code third, compared case-insensitively.
		/// "Strings.fr.fr-CA.xml" matches ("fr", "fr-CA"). It returns null when either code is null
		/// or empty or nothing matches, and a file with a null FileName throws.
		/// </summary>
		public static FileItem SearchPerCulture(this IEnumerable<FileItem> files, string cultureCode, string formattingCultureCode)
		{
			if (string.IsNullOrEmpty(cultureCode) || string.IsNullOrEmpty(formattingCultureCode))
				return null;

			foreach (FileItem file in files)
			{
                // all translation resource file types can be stored as xml.
				string[] parts = file.FileName.Split('.');
                // Because parts.Length must be 4, the indices Length-2 and Length-3 are always 2
                // and 1.
                if ((parts.Length == 4)
							&& (parts[parts.Length - 2].ToLower() == formattingCultureCode.ToLower())
							&& (parts[parts.Length - 3].ToLower() == cultureCode.ToLower()))
						return file;
            }

			return null;
		}
	}
}
