/*
 * Converts a FileItem to and from XML, including its nested objects: a source file item and a
 * markup file, a list of markups, save options, a source entity key and an entity. Each nested
 * file item is handled by a fresh FileItemLoader, so nesting recurses as deep as the XML goes.
 * Reading sets the scalar fields, splits the comment string, decides MarkupEnabled from the file
 * name's extension, then attaches the nested objects. Writing mirrors this and omits nested
 * elements that are null or empty. Only the entity step passes this loader's Session on; the
 * nested file item loaders are created without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class FileItemLoader : LoaderBase<FileItem>
    {
        /// <summary>
        /// Lower-case extensions, without a dot, that mark a file as markup-capable; createFromXml
        /// compares against them case-insensitively. Matching is on the whole extension, so "doc"
        /// does not cover "docx", which is why both are listed.
        /// </summary>
        private readonly string[] _supportedMarkupFileTypes =
        {
            "doc", 
            "docm",
            "xls", 
            "ppt", 
            "pdf", 
            "000", 
            "906", 
            "907", 
            "bmp", 
            "cal", 
            "ccz", 
            "cg4", 
            "cgm", 
            "cit", 
            "cmi", 
            "mi", 
            "dcx", 
            "dft", 
            "dg", 
            "dgn", 
            "dgn7", 
            "dif", 
            "dwf", 
            "dwg", 
            "dx", 
            "dxf", 
            "edc", 
            "edm", 
            "ftk", 
            "g3", 
            "g4", 
            "gp4", 
            "igs", 
            "iso", 
            "jpg", 
            "jpeg", 
            "mil", 
            "mot", 
            "mvs", 
            "pcx", 
            "plt", 
            "prt", 
            "ps", 
            "rlc", 
            "rle", 
            "rnl", 
            "slddrw", 
            "tif", 
            "tiff", 
            "dsn", 
            "txt", 
            "png", 
            "hgl", 
            "apx", 
            "gif", 
            "cc", 
            "psd", 
            "isf", 
            "stl", 
            "vrl",
            "sldprt", 
            "3ds", 
            "docx",
            "pptx",
            "pptm",
            "xlsx",
            "xlsm",
            "mpp", 
            "vsd"
        };

        public FileItemLoader()
            : base("File", "Files")
        {
        }

        /// <summary>
        /// Stores the session so the EntityLoader built in createFromXml and createXml receives it.
        /// The parameterless constructor does not assign Session.
        /// </summary>
        public FileItemLoader(SessionInstance sessionInstance) : this()
        {
            this.Session = sessionInstance;
        }

        protected override void createFromXml(XElement fileItemXml, FileItem fileItem)
        {
            fileItem.FileName = fileItemXml.GetString("FileName");
            fileItem.BatchDomainKey = fileItemXml.GetString("BatchDomainKey");
            fileItem.BatchId = fileItemXml.GetString("BatchId");
            fileItem.CopyFileDataFromVersionId = fileItemXml.GetLong("CopyFileDataFromVersionId");
            fileItem.Extension = fileItemXml.GetString("Extension");
            fileItem.Guid = fileItemXml.GetGuid("Guid");            
            fileItem.CreatedDateTime = fileItemXml.GetDateTime("CreatedDate");
            fileItem.CreatedByDisplayName = fileItemXml.GetString("CreatedByDisplayName");
            fileItem.CreatedDomainUserId = fileItemXml.GetLong("CreatedDomainUserId");
            fileItem.CreatedByPersonId = fileItemXml.GetGuid("CreatedByPersonId");
            fileItem.Id = fileItemXml.GetLong("Id");
            fileItem.RenderStoragePath = fileItemXml.GetString("RenderStoragePath");
            fileItem.StoragePath = fileItemXml.GetString("StoragePath");
            fileItem.SecondaryStoragePath = fileItemXml.GetString("SecondaryStoragePath");
            fileItem.Version = fileItemXml.GetInt("Version");
            fileItem.VersionId = fileItemXml.GetLong("VersionId");
            fileItem.FileId = fileItemXml.GetLong("FileId");
            fileItem.HasMarkup = fileItemXml.GetBool("HasMarkups");
            fileItem.IsDocument = fileItemXml.GetBool("IsDocument");
            fileItem.ViewName = fileItemXml.GetString("ViewName");
            fileItem.ReportName = fileItemXml.GetString("ReportName");
            fileItem.PlanGridETag = fileItemXml.GetString("PlanGridETag");
            fileItem.FieldWireETag = fileItemXml.GetString("FieldWireETag");
            fileItem.OfflineSyncId = fileItemXml.GetNullableGuid("OfflineSyncId");
            // Both enum reads pass a second value beside the element name, ResourceContext.Domain
            // and PreviewStatus.Unavailable. The writer stores PreviewStatus through ToString(),
            // so the text holds the enum member name.
            fileItem.ResourceContext = EnumHelper<ResourceContext>.Parse(fileItemXml.GetString("ResourceContext"), ResourceContext.Domain);
            fileItem.PreviewStatus = fileItemXml.GetEnum("PreviewStatus", PreviewStatus.Unavailable);
            fileItem.PageCount = fileItemXml.GetLong("PageCount");
            fileItem.SaveAction = fileItemXml.GetString("SaveAction");
            fileItem.ActionIdList = fileItemXml.GetString("ActionIdList");
            fileItem.IsEncrypted = fileItemXml.GetBool("IsEncrypted", false);
            fileItem.DomainEncryptionCertificateId = fileItemXml.GetLong("DomainEncryptionCertificateId", 0);
            fileItem.TempDecryptedFilePath = fileItemXml.GetString("TempDecryptedFilePath");

            // Comments are stored as one string joined with ";;;". Splitting with
            // RemoveEmptyEntries drops empty pieces, so "a;;;;;;b" gives ["a","b"], and a comment
            // that itself contains ";;;" comes back as two entries. When the element yields null
            // or nothing remains after splitting, Comments is left as it was.
            var comments = fileItemXml.GetString("Comments");
            var commentList = comments?.Split(new[] {";;;"}, StringSplitOptions.RemoveEmptyEntries);
            if(commentList != null && commentList.Any())
            {
                fileItem.Comments = new List<string>(commentList);
            }

            fileItem.Size = fileItemXml.GetLong("Size");

            // The extension comes from FileName rather than the Extension field: it is the text
            // after the last dot, lower-cased. "Site.Plan.PDF" gives "pdf" and turns MarkupEnabled
            // on, while a name with no dot such as "readme" is compared whole. MarkupEnabled is
            // only ever set to true here, never cleared, and the "MarkupEnabled" element the
            // writer emits is not read back.
            var fileNameSplit = fileItem.FileName.Split('.');
            var fileNameExtension = fileNameSplit[fileNameSplit.Length - 1].ToLower();
            foreach (var fileType in this._supportedMarkupFileTypes)
            {
                if (fileNameExtension == fileType.ToLower())
                {
                    fileItem.MarkupEnabled = true;
                }
            }

            fileItem.SourceDomainKey = fileItemXml.GetString("SourceDomainKey");
            var sourceFileXml = fileItemXml.Element("SourceFileItem");
            if (sourceFileXml != null)
            {
                // A new loader is used here and for MarkupFile, so the nested item is read with
                // the same rules. It does not carry this loader's session, so an Entity inside the
                // nested item is read by an EntityLoader without it.
                fileItem.SourceFileItem = new FileItemLoader().CreateFromXml(sourceFileXml);
            }

            var markupsXml = fileItemXml.Element("Markups");
            if (markupsXml != null)
            {
                var markupLoader = new FileMarkupLoader();
                // Markups are appended to the existing list, so the list must already exist, and
                // anything already in it is kept.
                fileItem.Markups.AddRange(markupLoader.CreateListFromXml(markupsXml));
            }

            var markupXml = fileItemXml.Element("MarkupFile");
            if (markupXml != null)
            {
                fileItem.MarkupFile = new FileItemLoader().CreateFromXml(markupXml);
            }

            var saveOptionsXml = fileItemXml.Element("FileSaveOptions");
            if (saveOptionsXml != null)
            {
                fileItem.SaveOptions = new FileSaveOptionsLoader().CreateFromXml(saveOptionsXml);
            }

            var sourceEntityKeyXml = fileItemXml.Element("SourceEntityKey");
            if (sourceEntityKeyXml != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                fileItem.SourceEntityKey = entityKeyLoader.CreateFromXml(sourceEntityKeyXml);
            }

            var entityXml = fileItemXml.Element("Entity");
            if (entityXml != null)
            {
                // The entity is the only nested object read with this loader's Session.
                EntityLoader entityLoader = new EntityLoader(this.Session);
                fileItem.Entity = entityLoader.CreateFromXml(entityXml);
            }
        }

        protected override void createXml(FileItem fileItem, XElement fileXml)
        {
            fileXml.SetValue("FileName", fileItem.FileName);
            fileXml.SetValue("BatchDomainKey", fileItem.BatchDomainKey);
            fileXml.SetValue("BatchId", fileItem.BatchId);
            fileXml.SetValue("CopyFileDataFromVersionId", fileItem.CopyFileDataFromVersionId);
            fileXml.SetValue("Extension", fileItem.Extension);
            fileXml.SetValue("MarkupEnabled", fileItem.MarkupEnabled);
            fileXml.SetValue("RenderStoragePath", fileItem.RenderStoragePath);
            fileXml.SetValue("StoragePath", fileItem.StoragePath);
            fileXml.SetValue("SecondaryStoragePath", fileItem.SecondaryStoragePath);
            fileXml.SetValue("ResourceContext", fileItem.ResourceContext);
            fileXml.SetValue("Guid", fileItem.Guid);
            fileXml.SetValue("Id", fileItem.Id);
            fileXml.SetValue("Size", fileItem.Size);
            fileXml.SetValue("Version", fileItem.Version);
            fileXml.SetValue("VersionId", fileItem.VersionId);
            fileXml.SetValue("FileId", fileItem.FileId);
            fileXml.SetValue("PreviewStatus", fileItem.PreviewStatus.ToString());
            fileXml.SetValue("PageCount", fileItem.PageCount);
            fileXml.SetValue("HasMarkups", fileItem.HasMarkup);
            fileXml.SetValue("IsDocument", fileItem.IsDocument);
            fileXml.SetValue("ViewName", fileItem.ViewName);
            fileXml.SetValue("ReportName", fileItem.ReportName);
            fileXml.SetValue("SaveAction", fileItem.SaveAction);
            fileXml.SetValue("ActionIdList", fileItem.ActionIdList);
            fileXml.SetValue("PlanGridETag", fileItem.PlanGridETag);
            fileXml.SetValue("FieldWireETag", fileItem.FieldWireETag);
            fileXml.SetValue("OfflineSyncId", fileItem.OfflineSyncId);
            fileXml.SetValue("IsEncrypted", fileItem.IsEncrypted);
            fileXml.SetValue("DomainEncryptionCertificateId", fileItem.DomainEncryptionCertificateId);
            fileXml.SetValue("TempDecryptedFilePath", fileItem.TempDecryptedFilePath);
            // Written only when there is at least one comment, so an empty list and a null list
            // both produce no element. For example, ["a","b"] is stored as "a;;;b".
            if (fileItem.Comments?.Any() == true)
            {
                fileXml.SetValue("Comments", string.Join(";;;", fileItem.Comments));         
            }

            if (fileItem.SourceEntityKey != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                fileXml.Add(entityKeyLoader.CreateXml(fileItem.SourceEntityKey, "SourceEntityKey"));
            }

            if (fileItem.Entity != null)
            {
                // Only the entity's EntityDef and Key are handed to the new Entity that is
                // written, not the attached entity object itself.
                Entity entity = new Entity(fileItem.Entity.EntityDef, fileItem.Entity.Key);
                EntityLoader entityLoader = new EntityLoader(this.Session);
                fileXml.Add(entityLoader.CreateXml(entity, "Entity"));
            }
            
            fileXml.SetValue("CreatedDate", fileItem.CreatedDateTime);
            fileXml.SetValue("CreatedByDisplayName", fileItem.CreatedByDisplayName);
            fileXml.SetValue("CreatedDomainUserId", fileItem.CreatedDomainUserId);
            fileXml.SetValue("CreatedByPersonId", fileItem.CreatedByPersonId);

            if (fileItem.Markups != null && fileItem.Markups.Any())
            {
                // Written as "Markups" with "Markup" children, matching the "Markups" element the
                // reader looks for.
                fileXml.Add(new FileMarkupLoader().CreateListXml(fileItem.Markups, "Markups", "Markup"));
            }

            if (fileItem.SaveOptions != null)
            {
                // The element name "FileSaveOptions" is given explicitly here and must stay in
                // step with the reader's Element("FileSaveOptions") lookup.
                fileXml.Add(new FileSaveOptionsLoader().CreateXml(fileItem.SaveOptions, "FileSaveOptions"));
            }

            if (fileItem.MarkupFile != null)
            {
                // The markup file is written under the element name "MarkupFile", which the
                // reader looks for.
                fileXml.Add(new FileItemLoader().CreateXml(fileItem.MarkupFile, "MarkupFile"));
            }

            // SourceDomainKey is written even when SourceFileItem is absent. The nested item gets
            // its own element only when it is present.
            fileXml.SetValue("SourceDomainKey", fileItem.SourceDomainKey);
            if (fileItem.SourceFileItem != null)
            {
                fileXml.Add(new FileItemLoader().CreateXml(fileItem.SourceFileItem, "SourceFileItem"));
            }
        }
    }
}
