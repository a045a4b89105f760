/*
 * XML element and attribute names for reading and writing references. Most values equal their
 * member names, but some members share one value: Reference and ItemReference are both Reference,
 * and ReferenceClientId and ClientId are both ClientId. Because XML matching uses the value,
 * members with the same value are interchangeable, and changing only one of them splits names that
 * currently agree.
 */
namespace alnevan.galnelio.reference.loader
{
    public static class ReferenceXml
    {
        //  Xml Elements/Attributes 
        public const string Reference = "Reference";
        public const string References = "References";
        /// <summary>
        /// UserCreatedOrigin and ProcessCreatedOrigin hold the short values User and Process,
        /// unlike their longer member names.
        /// </summary>
        public const string UserCreatedOrigin = "User";
        public const string ProcessCreatedOrigin = "Process";
        public const string OutwardReferences = "OutwardReferences";
        public const string InwardReferences = "InwardReferences";
        /// <summary>
        /// Same value as ClientId below, so either constant reads the same attribute.
        /// </summary>
        public const string ReferenceClientId = "ClientId";
        public const string Description = "Description";
        public const string DisplayValue = "DisplayValue";
        public const string SourceFile = "SourceFile";
        public const string CreateSource = "CreateSource";
        public const string CreatorDomainKey = "CreatorDomainKey";
        public const string IncludeOnSend = "IncludeOnSend";
        public const string IncludeMarkupOnSend = "IncludeMarkupOnSend";
        public const string Key = "Key";
        public const string ClientId = "ClientId";
        public const string OriginalInstanceId = "OriginalInstanceId";
        public const string SourceLastUpdated = "SourceLastUpdated";
        public const string ReferenceType = "ReferenceType";
        public const string SourceEntity = "SourceEntity";
        public const string ReferenceEntity = "ReferenceEntity";
        public const string Type = "Type";
        public const string IsComposite = "IsComposite";
        public const string CompositeRequiresRender = "CompositeRequiresRender";
        public const string IsCurrent = "IsCurrent";
        public const string IsCurrentDisplay = "IsCurrentDisplay";
        public const string IsRemoved = "IsRemoved";
        public const string IsTemplate = "IsTemplate";
        public const string IsDocumentSource = "IsDocumentSource";
        public const string CompositeReferenceItem = "CompositeReferenceItem";
        public const string CompositeReferenceItems = "CompositeReferenceItems";
        /// <summary>
        /// Same value as Reference at the top, so ItemReference and Reference name one element in
        /// XML.
        /// </summary>
        public const string ItemReference = "Reference";
        public const string DisplayOrder = "DisplayOrder";
        public const string Rerender = "Rerender";
        public const string IncludeInComposite = "IncludeInComposite";
        public const string ReferenceOriginalInstanceId = "ReferenceOriginalInstanceId";
        public const string IsChildReference = "IsChildReference";
        public const string Identifier = "Identifier";
        /// <summary>
        /// Id and Identifier are separate names, as are Key and Id.
        /// </summary>
        public const string Id = "Id";
        public const string FileItem = "FileItem";
        public const string EntitySet = "EntitySet";
    }
}
