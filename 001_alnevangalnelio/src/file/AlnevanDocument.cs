using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.entity;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.reference;
using alnevan.galnelio.utility;
using alnevan.galnelio.feature;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Packaged document: a main entity with its attachments, written to and read from XML by
	/// AlnevanDocumentLoader.
	/// </summary>
	public class AlnevanDocument
	{
		private string _documentName;
		private Entity _entity;
		private string _entityDefName;
		private EntityKey _entityKey;

		private IList<AlnevanDocumentAttachment> _attachments;

		private string _hubPath;

		private string _batchId;
		public System.Nullable<EntityAccessLevel> _accessLevell; 
		/// <summary>
		/// Attachments starts as an empty list so AddAttachment can add without a check.
		/// </summary>
		public AlnevanDocument()
		{
			this.Attachments = new List<AlnevanDocumentAttachment>();
		}

		public string DocumentName
		{
			get { return _documentName; }
			set { _documentName = value; }
		}

		public Entity Entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		public string EntityDefName
		{
			get { return _entityDefName; }
			set { _entityDefName = value; }
		}

		public EntityKey EntityKey
		{
			get { return _entityKey; }
			set { _entityKey = value; }
		}

		/// <summary>
		/// The attachments to be included with the main document.
		/// </summary>
		public IList<AlnevanDocumentAttachment> Attachments
		{
			get { return _attachments; }
			set { _attachments = value; }
		}

		/// <summary>
		/// File Mananger folder path in alnevan hub terminologies i.e. Hub://Forum/Media/
		/// </summary>
		public string HubPath
		{
			get { return _hubPath; }
			set { _hubPath = value; }
		}

		/// <summary>
		/// The Batch Folder ID HostedApp\Temp\{BatchId}\\kahuadoc.xml
		/// For the main document kahuadoc..xml will be used in the above
		/// </summary>
		public string BatchId
		{
			get { return _batchId; }
			set { _batchId = value; }
		}
        public EntityAccessLevel? AccessLevel { get => _accessLevell; set => _accessLevell = value; }
    }

	/// <summary>
	/// One entry in a packaged document; AttachmentType holds the enum name as text, for example
	/// "Reference".
	/// </summary>
	public class AlnevanDocumentAttachment
	{
		private string _attachmentType;
		private bool _includeOnSend;
		private string _referenceType;
		private FileItem _fileItem;

		public AlnevanDocumentAttachment()
		{
		}

		public string AttachmentType
		{
			get { return _attachmentType; }
			set { _attachmentType = value; }
		}

		public bool IncludeOnSend
		{
			get { return _includeOnSend; }
			set { _includeOnSend = value; }
		}

		public string ReferenceType
		{
			get { return _referenceType; }
			set { _referenceType = value; }
		}

		public FileItem FileItem
		{
			get { return _fileItem; }
			set { _fileItem = value; }
		}
	}

	public static class AlnevanDocumentHelper
	{
		private enum AlnevanDocumentAttachmentType
		{
			Attachment,
			PortableView,
			Reference,
			Other
		}

		/// <summary>
		/// Plain file items are added as "Attachment", or as "PortableView" when a view or report
		/// name is set.
		/// </summary>
		public static void AddAttachment(this AlnevanDocument alnevanDocument, FileItem fileItem)
		{
			var attachmentType = AlnevanDocumentAttachmentType.Attachment.ToString();

			if (fileItem.IsPortableView)
			{
				attachmentType = AlnevanDocumentAttachmentType.PortableView.ToString();
			}

			var att = new AlnevanDocumentAttachment
			{
				AttachmentType = attachmentType,
				FileItem = fileItem
			};

			alnevanDocument.Attachments.Add(att);
		}

		/// <summary>
		/// Adds a reference as a new minimal FileItem holding only the fields shown, not the full
		/// source item. With addMarkup set, the name, batch, size and source come from the source
		/// file's MarkupFile, and that MarkupFile must not be null.
		/// </summary>
		public static void AddAttachment(this AlnevanDocument alnevanDocument, Reference reference, bool addMarkup = false)
		{
            // - 2012-04-01 - added createDateTime, hasMarkup, and sourceFileItem, setting fields = null results in duplicated file uploads to the cloud
			// - 2012-04-02 - Added CreateDateTime to the Markup go back to basics from 8.3
			AlnevanDocumentAttachment attachment;
			if (addMarkup)
			{
// - 2012-04-02 - Adding Attachments with Properties throws exception, because this is @id = 0 so parent.Add(content) fails, can only pass reference
// - 2012-04-09 - @86 support - reverted back to referencing MarkupFile as that is how the server expects it
				attachment = new AlnevanDocumentAttachment
				{
					AttachmentType = AlnevanDocumentAttachmentType.Reference.ToString(),
                    // - 2012-04-02 - Reverting back to 8.2.3? - Constructor FileItem does not work cause _entity is not serialized
                    FileItem = new FileItem
                    {
                        FileName = reference.SourceFile.MarkupFile.FileName,
                        BatchDomainKey = reference.SourceFile.MarkupFile.BatchDomainKey,
                        BatchId = reference.SourceFile.MarkupFile.BatchId,

                        Size = reference.SourceFile.MarkupFile.Size,
                        CreatedDateTime = reference.SourceFile.CreatedDateTime,
                        HasMarkup = reference.SourceFile.HasMarkup,
                        SourceFileItem = reference.SourceFile.MarkupFile.SourceFileItem
                    },
					IncludeOnSend = reference.IncludeMarkupOnSend,
					ReferenceType = reference.ReferenceType
				};
			}
			else
			{
// - 2012-04-02 - Adding Attachments with Properties throws exception, because this is @id = 0 so parent.Add(content) fails, can only pass reference
				attachment = new AlnevanDocumentAttachment
				{
					AttachmentType = AlnevanDocumentAttachmentType.Reference.ToString(),
                    // - 2012-04-02 - Reverting back to 8.2.3? - Constructor FileItem does not work cause _entity is not serialized
                    FileItem = new FileItem
                    {
                        FileName = reference.SourceFile.FileName,
                        BatchDomainKey = reference.SourceFile.BatchDomainKey,
                        BatchId = reference.SourceFile.BatchId,

                        Size = reference.SourceFile.Size,
                        CreatedDateTime = reference.SourceFile.CreatedDateTime,
                        HasMarkup = reference.SourceFile.HasMarkup,
                        SourceFileItem = reference.SourceFile.SourceFileItem
                    },
					IncludeOnSend = reference.IncludeOnSend,
					ReferenceType = reference.ReferenceType
				};
			}
			alnevanDocument.Attachments.Add(attachment);
		}

		/// <summary>
		/// Returns the DocumentName, ObjectName_Id.alnevan or Unknown.alnevan
		/// </summary>
		private static string getAlnevanDocumentName(AlnevanDocument alnevanDocument)
		{
			string fileName = string.Empty;

            if (!string.IsNullOrEmpty(alnevanDocument.DocumentName))
            {
                fileName = alnevanDocument.DocumentName;
            }
			else if (alnevanDocument.Entity != null)
			{
				var objectName = ObjectNameHelper.GetObjectNameFromCompositeName(alnevanDocument.Entity.EntityDef);
				var objectId = alnevanDocument.Entity.Key.Id;
				fileName = String.Format("{0}_{1}", objectName, objectId);
			}
			else
			{
				fileName = "Unknown";
			}

			string composedFileName = null;

			// The suffix check is case-sensitive and looks for no dot, so "x.ALNEVAN" becomes
			// "x.ALNEVAN.alnevan".
			if (!fileName.EndsWith("alnevan"))
			{
				composedFileName = String.Format("{0}.{1}", fileName, "alnevan");
			}
			else
			{
				composedFileName = fileName;
			}

			return composedFileName;
		}

		/// <summary>
		/// Returns null on any load or parse failure, since every exception is swallowed; callers
		/// must check for null.
		/// </summary>
		public static AlnevanDocument LoadAlnevanDocumentFromFileItem(Stream stream)
		{
			AlnevanDocument doc = null;
			try
			{
				XDocument alnevanXmlDocument = new XDocument();
				alnevanXmlDocument = XDocument.Load(stream);
				doc = new AlnevanDocumentLoader(null).CreateFromXml(alnevanXmlDocument.Root);
			}
			catch { }


			return doc;
		}

		/// <summary>
		/// Writes the whole XML into memory and returns the bytes.
		/// </summary>
		public static byte[] ConvertAlnevanDocumentToByteArray(AlnevanDocument alnevanDocument)
		{
			using (MemoryStream outStream = new MemoryStream())
			{
				XDocument alnevanXmlDocument = new XDocument(new AlnevanDocumentLoader(null).CreateXml(alnevanDocument));

				alnevanXmlDocument.Save(outStream);

				return outStream.ToArray();
			}
		}

		/// <summary>
		/// The document file item is stamped with the current UTC time and flagged as a document;
		/// it has no size or stream.
		/// </summary>
		public static FileItem GenerateAlnevanDocumentFileItem(AlnevanDocument alnevanDocument, string domainKey)
		{
			var alnevanDocumentFileItem = new FileItem
			{
				FileName = getAlnevanDocumentName(alnevanDocument),
				BatchId = alnevanDocument.BatchId,
				BatchDomainKey = domainKey,
				IsDocument = true,
				CreatedDateTime = DateTime.UtcNow
			};

			return alnevanDocumentFileItem;
		}

        /// <summary>
        /// Returns the document item, when asked for and the entity type is not a File Manager
        /// entity, followed by each attachment's FileItem in order. A null document gives an empty
        /// list, and null attachment items are passed through as they are.
        /// </summary>
        public static IEnumerable<FileItem> GetAlnevanDocumentFileItems(AlnevanDocument alnevanDocument, string domainKey, bool includeAlnevanDocument = false)
        {
            var result = new List<FileItem>();
            if (alnevanDocument != null)
            {
                if (includeAlnevanDocument && !FileHelper.IsFileManagerEntity(alnevanDocument.EntityDefName))
                {
                    // Add the Alnevan Document as a FileItem
                    var alnevanDocumentFileItem = GenerateAlnevanDocumentFileItem(alnevanDocument, domainKey);
                    result.Add(alnevanDocumentFileItem);
                }

                // Add all Attachments
                if (alnevanDocument.Attachments != null && alnevanDocument.Attachments.Any())
                {
                    foreach (var attachment in alnevanDocument.Attachments)
                    {
                        result.Add(attachment.FileItem);
                    }
                }
            }

            return result;
        }

        public static void AddAlnevanDocumentFileItemsToList(IEnumerable<FileItem> fileItems, Action<FileItem> addAction)
		{
			foreach (var fi in fileItems)
			{
				addAction(fi);
			}
		}

		/// <summary>
		/// True when the item is flagged as a document or its name ends in "alnevan", compared
		/// case-insensitively. A null item gives false; a null FileName throws when IsDocument is
		/// false.
		/// </summary>
		public static bool FileItemIsAlnevanDocument(FileItem fileItem)
		{
			bool isAlnevan = false;
			if (fileItem != null)
			{
				isAlnevan = fileItem.IsDocument || fileItem.FileName.ToLower().EndsWith("alnevan");
			}
			return isAlnevan;
		}
	}
}
