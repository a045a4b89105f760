/*
 * Converts between FileItem objects and the EntityData records for files. A file entity holds the
 * same FileData child under both CurrentFile and Files. CreateFile and
 * CreateSaveFileEntityDataForBatchFile build that shape, and VersionFile appends a numbered
 * FileData to an existing entity; CreateFile and VersionFile fill their FileData through
 * getFileData. CreateFileItemFromEntityData reads a FileData back into a FileItem, and
 * CreateSourceFileFromEntityData does the same through a file entity's CurrentFile.
 */
using alnevan.galnelio.@file;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace alnevan.galnelio.hub.file
{
    public static class FileHelper
    {
        /// <summary>
        /// Null data counts as not media. Otherwise the Extension attribute is checked by the
        /// FileHelper in the alnevan.galnelio.file namespace, named in full because this class has
        /// the same name.
        /// </summary>
        public static bool IsMediaFile(EntityData fileEntityData)
        {
            if (fileEntityData != null)
            {
              if (alnevan.galnelio.@file.FileHelper.IsSupportedMediaFileType(fileEntityData.String("Extension")))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Used when a preview status is known: it is stored on the FileData, and FileId and source
        /// attributes are not copied.
        /// </summary>
        public static EntityData CreateFile(FileItem fileItem, long partitionId, PreviewStatus previewStatus, EntityData contributor = null)
        {
            EntityData fileData = getFileData(fileItem, partitionId, copyFileData: false, contributor, previewStatus);
            EntityData fileEntityData = new EntityData().EntityDef("alnevan_Core.alnevan_File");
            fileEntityData.PartitionId(partitionId);
            // The same FileData object is both the current file and the first entry in the version
            // list.
            fileEntityData.Add("CurrentFile", fileData);
            fileEntityData.Add("Files", fileData);
            return fileEntityData;
        }

        /// <summary>
        /// Same as the overload above but without a preview status; copyFileData decides whether
        /// FileId and source attributes are carried over.
        /// </summary>
        public static EntityData CreateFile(FileItem fileItem, long partitionId, bool copyFileData = false, EntityData contributor = null)
        {
            EntityData fileData = getFileData(fileItem, partitionId, copyFileData, contributor);
            EntityData fileEntityData = new EntityData().EntityDef("alnevan_Core.alnevan_File");
            fileEntityData.PartitionId(partitionId);
            fileEntityData.Add("CurrentFile", fileData);
            fileEntityData.Add("Files", fileData);
            return fileEntityData;
        }

        /// <summary>
        /// Adds a new version to an existing file entity, changing and returning that same
        /// instance. The new FileData copies FileId and source attributes from fileItem.
        /// </summary>
        public static EntityData VersionFile(EntityData fileEntityData, FileItem fileItem, long partitionId, EntityData contributor = null)
        {
            EntityData newVersionFileData = getFileData(fileItem, partitionId, copyFileData: true, contributor);

            if (fileEntityData.Entities("Files").Any())
            {
                // Numbering continues from the highest existing Version, read before the new data
                // is added, so the new data does not count itself. With versions 1 and 3 the new
                // one is 4; when Files has entries but none has a Version, the new one is 2. With
                // no Files at all, no Version is written.
                long versionNumber = 1;
                var existingVersions = fileEntityData.Entities("Files").Where(f => f.HasAttribute(FileDataNames.Version));
                if (existingVersions.Any())
                {
                    var latestVersion = existingVersions.OrderByDescending(e => e.Integer(FileDataNames.Version)).First();
                    versionNumber = latestVersion.Integer(FileDataNames.Version);
                }
                newVersionFileData.Integer(FileDataNames.Version, versionNumber + 1);
            }

            // CurrentFile is replaced, while the earlier FileData stays in Files as history.
            fileEntityData.Replace("CurrentFile", newVersionFileData);
            fileEntityData.Add("Files", newVersionFileData);
            return fileEntityData;
        }

        /// <summary>
        /// Builds one FileData from fileItem. previewStatus is nullable, so only the caller that
        /// passes it gets PreviewStatus attributes.
        /// </summary>
        private static EntityData getFileData(FileItem fileItem, long partitionId, bool copyFileData, EntityData contributor, PreviewStatus? previewStatus = null)
        {
            EntityData fileData = new EntityData().EntityDef("alnevan_Core.alnevan_FileData");
            fileData.PartitionId(partitionId);
            fileData.String(FileDataNames.FileName, fileItem.FileName);
            fileData.String(FileDataNames.BatchDomainKey, fileItem.BatchDomainKey);
            fileData.String(FileDataNames.BatchId, fileItem.BatchId);
            fileData.String(FileDataNames.BatchFileName, fileItem.BatchFileName);

            fileData.Guid(FileDataNames.Guid, fileItem.Guid);

            if (previewStatus != null)
            {
                // Both the enum name and its numeric value are stored;
                // CreateFileItemFromEntityData prefers the name and falls back to the number.
                fileData.String(FileDataNames.PreviewStatus, previewStatus.ToString());
                fileData.Integer(FileDataNames.PreviewStatusId, (long)previewStatus);
            }

            fileData.Integer(FileDataNames.PageCount, fileItem.PageCount);

            // DateTime.MinValue means the item has no contribution time, so the attribute is left
            // unset.
            if (fileItem.ContributionDateTime > DateTime.MinValue)
            {
                fileData.DateTime(FileDataNames.ContributionDateTime, fileItem.ContributionDateTime);
            }

            if (copyFileData)
            {
                // FileId values of 0 or less are not written.
                if (fileItem.FileId > 0)
                {
                    fileData.Integer(FileDataNames.FileId, fileItem.FileId);
                }
                if (fileItem.SourceFileItem != null)
                {
                    // Markups are never flagged for copying here, since copyMarkups is passed as
                    // false.
                    SetSourceFileAttributes(fileData, fileItem.SourceFileItem.SourceDomainKey, fileItem.SourceFileItem.FileId, fileItem.SourceFileItem.Id, copyMarkups: false);
                }
            }

            // Set only when the contributor comes from fileItem.Contributor, so comments are
            // linked to a Contact only in that case.
            EntityData contributorContactEntityData = null;
            // An explicit contributor argument takes precedence over fileItem.Contributor.
            if (contributor != null)
            {
                fileData.Add(FileDataNames.Contributor, contributor);
            }
            else if (fileItem.Contributor != null)
            {
                contributorContactEntityData = fileItem.Contributor.EntityToEntityData(HubEntity.EntityToEntityDataFillMode.Disabled);
                fileData.Add(FileDataNames.Contributor, contributorContactEntityData);
            }

            if (fileItem.Comments != null && fileItem.Comments.Any())
            {
                foreach (var comment in fileItem.Comments)
                {
                    // Null or empty comments are skipped, and each kept one becomes a Comment
                    // entity stamped with the current UTC time.
                    if (!string.IsNullOrEmpty(comment))
                    {
                        EntityData commentEntityData = new EntityData().EntityDef("alnevan_Core.alnevan_Comment");
                        commentEntityData.PartitionId(partitionId);
                        commentEntityData.DateTime(FileDataNames.CommentCreatedDateTime, DateTime.UtcNow);
                        commentEntityData.String(FileDataNames.Comment, comment);
                        if (contributorContactEntityData != null)
                        {
                            commentEntityData.Add("Contact", contributorContactEntityData);
                        }
                        fileData.Add(FileDataNames.Comments, commentEntityData);
                    }
                }
            }


            if ((fileItem.TemplateSignatureTabsText != null) && !string.IsNullOrEmpty(fileItem.TemplateSignatureTabsText))
            {
                fileData.String(FileDataNames.TemplateSignatureTabs, fileItem.TemplateSignatureTabsText);
            }

            //We need this to get from the file entity data to file item
            if (!String.IsNullOrEmpty(fileItem.ReportName))
            {
                fileData.String(FileDataNames.ReportName, fileItem.ReportName);
            }
            if (!String.IsNullOrEmpty(fileItem.ViewName))
            {
                fileData.String(FileDataNames.ViewName, fileItem.ViewName);
            }

            return fileData;
        }

        /// <summary>
        /// Returns the upper-cased text after the last dot. Null, names without a dot and names
        /// ending in a dot give null; report.v2.pdf gives PDF and .gitignore gives GITIGNORE.
        /// </summary>
        public static string GetFileExtension(string fileName) 
        {
            if (fileName != null && fileName.Contains(".") && !fileName.EndsWith("."))
            {
                return fileName.Substring(fileName.LastIndexOf(".") + 1).ToUpper();
            }
            else 
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a file entity for a batch file with the contribution time set to now. As in
        /// CreateFile, one FileData serves as CurrentFile and as the only Files entry.
        /// </summary>
        public static EntityData CreateSaveFileEntityDataForBatchFile(long partitionId, string fileName, string batchDomainKey, string batchId, string batchFileName, EntityData contributorContactEntityData)
        {
            EntityData fileDataEntityData = new EntityData("alnevan_Core.alnevan_FileData")
                .PartitionId(partitionId)
                .DateTime(FileDataNames.ContributionDateTime, DateTime.UtcNow)
                .String(FileDataNames.FileName, fileName)
                .String(FileDataNames.BatchDomainKey, batchDomainKey)
                .String(FileDataNames.BatchId, batchId)
                .String(FileDataNames.BatchFileName, batchFileName);

            // A null contributor, or one whose Id is 0 or less, is left off, because a lifted >
            // comparison with null is false.
            if (contributorContactEntityData?.Id() > 0)
            {
                fileDataEntityData.Add(FileDataNames.Contributor, contributorContactEntityData);
            }

            return new EntityData("alnevan_Core.alnevan_File")
                .PartitionId(partitionId)
                .Add("CurrentFile", fileDataEntityData)
                .Add("Files", fileDataEntityData);
        }

        /// <summary>
        /// Reads a FileData entity into a new FileItem, and null data gives an empty FileItem. A
        /// missing CreatedDate or ContributionDateTime defaults to the current UTC time, and
        /// missing numbers default to 0.
        /// </summary>
        public static FileItem CreateFileItemFromEntityData(EntityData data)
        {
            FileItem fileItem = new FileItem();

            if (data != null)
            {
                fileItem.FileName = data.String(FileDataNames.FileName);
                fileItem.BatchDomainKey = data.String(FileDataNames.BatchDomainKey);
                fileItem.BatchId = data.String(FileDataNames.BatchId);
                fileItem.CopyFileDataFromVersionId = data.IntegerOrDefault(FileDataNames.CopyFileDataFromVersionId, 0);
                fileItem.Extension = data.String(FileDataNames.Extension);

                // When no Extension attribute is stored, it is derived from the file name, so
                // plan.dwg gives DWG.
                if (string.IsNullOrEmpty(fileItem.Extension))
                {
                    string ext = GetFileExtension(fileItem.FileName);
                    fileItem.Extension = ext;
                }

                fileItem.Guid = data.GuidOrDefault(FileDataNames.Guid, Guid.Empty);
                fileItem.CreatedDateTime = data.DateTimeOrDefault(FileDataNames.CreatedDate, DateTime.UtcNow);
                fileItem.CreatedByDisplayName = data.String(FileDataNames.CreatedByDisplayName);
                fileItem.CreatedDomainUserId = data.IntegerOrDefault(FileDataNames.CreatedDomainUserId, 0);

                fileItem.CreatedByPersonId = data.GuidOrDefault(FileDataNames.CreatedByPersonId, Guid.Empty);
                fileItem.Id = data.IntegerOrDefault(FileDataNames.Id, 0);
                fileItem.RenderStoragePath = data.String(FileDataNames.RenderStoragePath);
                fileItem.StoragePath = data.String(FileDataNames.StoragePath);
                fileItem.SecondaryStoragePath = data.String(FileDataNames.SecondaryStoragePath);
                fileItem.Version = (int)data.IntegerOrDefault(FileDataNames.Version, 0);
                // VersionId is the FileData's own id, while FileId comes from its FileId
                // attribute.
                fileItem.VersionId = data.Id();
                fileItem.FileId = data.IntegerOrDefault(FileDataNames.FileId, 0);
                fileItem.HasMarkup = data.BooleanOrDefault(FileDataNames.HasMarkups, false);
                fileItem.IsDocument = data.BooleanOrDefault(FileDataNames.IsDocument, false);
                fileItem.ViewName = data.String(FileDataNames.ViewName);
                fileItem.ReportName = data.String(FileDataNames.ReportName);
                fileItem.PlanGridETag = data.String(FileDataNames.PlanGridETag);
                fileItem.FieldWireETag = data.String("FieldWireETag");

                // A stored status name wins, and an unrecognised name falls back to
                // PreviewStatus.Unavailable. Without a name, the numeric PreviewStatusId is cast,
                // defaulting to 0.
                string previewStatusString = data.String(FileDataNames.PreviewStatus);
                if (string.IsNullOrEmpty(previewStatusString))
                {
                    fileItem.PreviewStatus = (PreviewStatus)data.IntegerOrDefault(FileDataNames.PreviewStatusId, 0);
                }
                else
                {
                    fileItem.PreviewStatus = EnumHelper<PreviewStatus>.Parse(previewStatusString, PreviewStatus.Unavailable);
                }

                fileItem.PageCount = data.IntegerOrDefault(FileDataNames.PageCount, 0);
                fileItem.ContributionDateTime = data.DateTimeOrDefault(FileDataNames.ContributionDateTime, DateTime.UtcNow);
                EntityData contributorData = data.Entity(FileDataNames.Contributor);
                if (contributorData != null)
                {
                    fileItem.Contributor = contributorData.EntityDataToEntity();
                }

                // Size is set only when the attribute is present and not empty; otherwise the
                // FileItem keeps its own default.
                if (data.HasAttribute(FileDataNames.SizeInBytes, true) && !data.IsEmpty(FileDataNames.SizeInBytes))
                {
                    fileItem.Size = data.Integer(FileDataNames.SizeInBytes);
                }
                // Only items flagged HasMarkups look for a markup file, reached through the
                // MarkupFile entity's CurrentFile and read by a recursive call.
                if (fileItem.HasMarkup)
                {
                    var markupFileEntityData = data.Entity(FileDataNames.MarkupFile)?.Entity("CurrentFile");
                    if (markupFileEntityData != null)
                    {
                        fileItem.MarkupFile = FileHelper.CreateFileItemFromEntityData(markupFileEntityData);
                    }
                }
                string templateSignatureTabs = data.String(FileDataNames.TemplateSignatureTabs);
                if (!String.IsNullOrEmpty(templateSignatureTabs))
                {
                    fileItem.TemplateSignatureTabsText = templateSignatureTabs;
                }

                fileItem.Entity = data.EntityDataToEntity();
            }

            return fileItem;
        }

        /// <summary>
        /// Expects a file entity rather than a FileData and reads its CurrentFile. It returns an
        /// empty FileItem when data or CurrentFile is missing.
        /// </summary>
        public static FileItem CreateSourceFileFromEntityData(EntityData data)
        {
            FileItem fileItem = new FileItem();

            if (data != null)
            {
                var currentFileEntityData = data.Entity("CurrentFile");
                if (currentFileEntityData != null)
                {
                    fileItem = CreateFileItemFromEntityData(currentFileEntityData);
                }
            }

            return fileItem;
        }

        /// <summary>
        /// Always writes the three source attributes. SourceCopyMarkups is written as true only
        /// when copyMarkups is set and sourceVersionId is above 0, and it is never written as
        /// false.
        /// </summary>
        public static void SetSourceFileAttributes(EntityData fileEntityData, string sourceDomainKey, long sourceFileId, long sourceVersionId, bool copyMarkups = false)
        {
            fileEntityData.String(FileDataNames.SourceDomainKey, sourceDomainKey);
            fileEntityData.Integer(FileDataNames.SourceFileId, sourceFileId);
            fileEntityData.Integer(FileDataNames.SourceVersionId, sourceVersionId);
            if (copyMarkups && sourceVersionId > 0)
            {
                fileEntityData.Boolean(FileDataNames.SourceCopyMarkups, true);
            }
        }
    }
}
