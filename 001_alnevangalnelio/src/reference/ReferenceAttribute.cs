/*
 * Attribute names for reference records, kept as string constants so callers share one spelling.
 * Almost every value equals its member name; ItemReference is the exception. Several names also
 * appear in ReferenceXml with the same value, such as IsComposite and SourceLastUpdated, so a
 * change to one class may need the matching change in the other.
 */
namespace alnevan.galnelio.reference
{  
    public static class ReferenceAttribute
    {
        public const string Identifier = "Identifier";
        public const string CreateSource = "CreateSource";
        public const string CreatorDomainKey = "CreatorDomainKey";
        public const string Description = "Description";
        public const string IncludeOnSend = "IncludeOnSend";
        public const string IncludeMarkupOnSend = "IncludeMarkupOnSend";
        public const string SourceLastUpdated = "SourceLastUpdated";
        public const string ReferenceType = "ReferenceType";
        public const string SourceEntity = "SourceEntity";
        public const string ReferenceEntity = "ReferenceEntity";
        public const string IsComposite = "IsComposite";
        public const string IsCurrent = "IsCurrent";
        public const string IsCurrentDisplay = "IsCurrentDisplay";
        public const string IsRemoved = "IsRemoved";
        public const string CompositeRequiresRender = "CompositeRequiresRender";
        /// <summary>
        /// CompositeReferenceItems matches the value in ReferenceXml, where a singular
        /// CompositeReferenceItem also exists.
        /// </summary>
        public const string CompositeReferenceItems = "CompositeReferenceItems";
        public const string SourceFile = "SourceFile";
        public const string OriginalInstanceId = "OriginalInstanceId";
        /// <summary>
        /// ItemReference has the value Reference, not ItemReference; compare against the value when
        /// matching stored attribute names.
        /// </summary>
        public const string ItemReference = "Reference";
        public const string DisplayOrder = "DisplayOrder";
        public const string ReferenceOriginalInstanceId = "ReferenceOriginalInstanceId";
        public const string SyncToPartitionId = "SyncToPartitionId";

        public const string IsTemplate = "IsTemplate";
        public const string IsDocumentSource = "IsDocumentSource";

        public const string UpdateReference = "UpdateReference";
        public const string Rerender = "Rerender";
        public const string HasMarkups = "HasMarkups";
        public const string Contributor = "Contributor";
        public const string ContributionDateTime = "ContributionDateTime";
    }
}
