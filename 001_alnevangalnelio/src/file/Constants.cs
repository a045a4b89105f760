/*
 * Gathers the attribute names as string constants, each equal to its own member name, inside a
 * nested static class, so callers write Constants.EntityAttributeName and the name. As const
 * fields, their values are copied into each assembly that uses them at build time, so a changed
 * value reaches a caller only once that caller is rebuilt.
 */
namespace alnevan.galnelio.file
{
    /// <summary>
    /// Names that FileHelper reads file records by.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The attribute names of the file, document and comment records.
        /// </summary>
        public static class EntityAttributeName
        {
            /// <summary>
            /// Members are kept in ordinal alphabetical order, so a new name goes where that order
            /// puts it.
            /// </summary>
            public const string BatchDomainKey = "BatchDomainKey";
            public const string BatchFileName = "BatchFileName";
            public const string BatchId = "BatchId";
            public const string Comment = "Comment";
            public const string CommentCreatedDateTime = "CommentCreatedDateTime";
            /// <summary>
            /// Differs from Comment only by the final s, and the two are separate keys, so picking
            /// the wrong one names another attribute.
            /// </summary>
            public const string Comments = "Comments";
            public const string Contact = "Contact";
            public const string ContributionDateTime = "ContributionDateTime";
            public const string Contributor = "Contributor";
            public const string CreateSource = "CreateSource";
            public const string CreatedDateTime = "CreatedDateTime";
            public const string CreatorDomainKey = "CreatorDomainKey";
            public const string CurrentFile = "CurrentFile";
            public const string Description = "Description";
            public const string DisplayValue = "DisplayValue";
            public const string FileName = "FileName";
            public const string Files = "Files";
            /// <summary>
            /// Inside EntityAttributeName this constant hides the simple name System.Guid, so code
            /// added in this class must write that type with its namespace.
            /// </summary>
            public const string Guid = "Guid";
            public const string Identifier = "Identifier";
            public const string IncludeMarkupOnSend = "IncludeMarkupOnSend";
            public const string IncludeOnSend = "IncludeOnSend";
            public const string IsCurrent = "IsCurrent";
            public const string IsCurrentDisplay = "IsCurrentDisplay";
            public const string PageCount = "PageCount";
            public const string PreviewStatus = "PreviewStatus";
            /// <summary>
            /// A separate key from PreviewStatus above, differing only by the Id suffix.
            /// </summary>
            public const string PreviewStatusId = "PreviewStatusId";
            public const string ReferenceType = "ReferenceType";
            public const string SaveFile = "SaveFile";
            public const string SourceFile = "SourceFile";
            public const string SourceLastUpdated = "SourceLastUpdated";
            public const string TemplateSignatureTabs = "TemplateSignatureTabs";
        }
    }
}
