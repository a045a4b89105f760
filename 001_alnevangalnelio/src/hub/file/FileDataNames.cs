/*
 * String constants giving the attribute keys of file and file-data records. Each value is spelled
 * exactly like its constant's name, so code refers to a key through the constant, and changing a
 * value changes the key that is written and looked up.
 */
namespace alnevan.galnelio.hub.file
{
    /// <summary>
    /// Attribute names of the file and file-data entity records that FileHelper builds and reads.
    /// </summary>
    public static class FileDataNames
    {
        /// <summary>
        /// Names are kept in alphabetical order. This puts related keys, such as the Batch, Created
        /// and Source groups, next to each other and makes a duplicate easy to spot.
        /// </summary>
        public const string BatchDomainKey = "BatchDomainKey";
        public const string BatchFileName = "BatchFileName";
        public const string BatchId = "BatchId";
        public const string Comment = "Comment";
        public const string CommentCreatedDateTime = "CommentCreatedDateTime";
        /// <summary>
        /// Comments differs from Comment only by its final letter; the two are separate keys and
        /// are not interchangeable.
        /// </summary>
        public const string Comments = "Comments";
        public const string ContributionDateTime = "ContributionDateTime";
        public const string Contributor = "Contributor";
        public const string CopyFileDataFromVersionId = "CopyFileDataFromVersionId";
        public const string CreatedByDisplayName = "CreatedByDisplayName";
        public const string CreatedByPersonId = "CreatedByPersonId";
        public const string CreatedDate = "CreatedDate";
        public const string CreatedDomainUserId = "CreatedDomainUserId";
        public const string Extension = "Extension";
        public const string FileId = "FileId";
        public const string FileName = "FileName";
        public const string Guid = "Guid";
        public const string HasMarkups = "HasMarkups";
        public const string Id = "Id";
        public const string IsDocument = "IsDocument";
        public const string MarkupFile = "MarkupFile";
        public const string PageCount = "PageCount";
        public const string PlanGridETag = "PlanGridETag";
        public const string PreviewStatus = "PreviewStatus";
        /// <summary>
        /// PreviewStatus and PreviewStatusId are two distinct keys, one without and one with the Id
        /// suffix.
        /// </summary>
        public const string PreviewStatusId = "PreviewStatusId";
        public const string RenderStoragePath = "RenderStoragePath";
        public const string ReportName = "ReportName";
        public const string SecondaryStoragePath = "SecondaryStoragePath";
        public const string SizeInBytes = "SizeInBytes";
        public const string SourceCopyMarkups = "SourceCopyMarkups";
        public const string SourceDomainKey = "SourceDomainKey";
        public const string SourceFileId = "SourceFileId";
        public const string SourceVersionId = "SourceVersionId";
        public const string StoragePath = "StoragePath";
        public const string TemplateSignatureTabs = "TemplateSignatureTabs";
        public const string Version = "Version";
        public const string ViewName = "ViewName";
    }
}
