/*
 * Supplies the element and attribute names as string constants, each equal to its own member name,
 * in ordinal alphabetical order. Several of these texts also appear elsewhere: FileItem equals
 * XmlAttributes.FileItem, and BatchId, IncludeOnSend and ReferenceType equal names in
 * Constants.EntityAttributeName. A value changed here is therefore not changed there.
 */
namespace alnevan.galnelio.file.loader
{
    /// <summary>
    /// Element and attribute names of the Alnevan file, file URI, document and attachment XML.
    /// </summary>
    public static class Xml
    {
        public const string AccessLevel = "AccessLevel";
        /// <summary>
        /// Each list name pairs with an item name that lacks the final s, as AlnevanDocuments does
        /// with AlnevanDocument here. XML names must match exactly, letter and case, so the two
        /// cannot stand in for each other.
        /// </summary>
        public const string AlnevanDocument = "AlnevanDocument";
        public const string AlnevanDocuments = "AlnevanDocuments";
        public const string AlnevanFile = "AlnevanFile";
        public const string AlnevanFileUri = "AlnevanFileUri";
        public const string AlnevanFileUris = "AlnevanFileUris";
        public const string AlnevanFiles = "AlnevanFiles";
        public const string Attachment = "Attachment";
        public const string AttachmentType = "AttachmentType";
        public const string Attachments = "Attachments";
        public const string BatchId = "BatchId";
        public const string CommunityContactKey = "CommunityContactKey";
        public const string DefaultReportName = "DefaultReportName";
        public const string DocumentName = "DocumentName";
        public const string DomainId = "DomainId";
        public const string DomainKey = "DomainKey";
        public const string DownloadUri = "DownloadUri";
        public const string Entity = "Entity";
        public const string EntityDefName = "EntityDefName";
        public const string EntityId = "EntityId";
        public const string EntityInstanceId = "EntityInstanceId";
        public const string EntityKey = "EntityKey";
        public const string FileItem = "FileItem";
        public const string FileView = "FileView";
        public const string HubPath = "HubPath";
        public const string IncludeOnSend = "IncludeOnSend";
        /// <summary>
        /// Its text differs from the IsCurrent name in Constants.EntityAttributeName.
        /// </summary>
        public const string IsCurrentVersion = "IsCurrentVersion";
        public const string PartitionId = "PartitionId";
        public const string PdfFile = "PdfFile";
        public const string ReferenceType = "ReferenceType";
        public const string SenderName = "SenderName";
        public const string Type = "Type";
    }
}
