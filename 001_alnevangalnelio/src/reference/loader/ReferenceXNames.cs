/*
 * Holds the reference names as XName objects, made once when the class is first used, so loaders
 * need not convert a string on every lookup. XName instances are atomized: equal names share one
 * object, so comparing an element's Name with these fields is a reference check.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.reference.loader
{
    /// <summary>
    /// The ReferenceXml names as XNames, for the reference loaders: X followed by the name.
    /// </summary>
    public static class ReferenceXNames
    {
        /// <summary>
        /// Static readonly rather than const, because const allows only primitive types and string;
        /// the type initializer sets the fields in declaration order.
        /// </summary>
        public static readonly XName XClientId = ReferenceXml.ClientId;
        public static readonly XName XCompositeReferenceItems = ReferenceXml.CompositeReferenceItems;
        public static readonly XName XCompositeRequiresRender = ReferenceXml.CompositeRequiresRender;
        public static readonly XName XCreateSource = ReferenceXml.CreateSource;
        public static readonly XName XCreatorDomainKey = ReferenceXml.CreatorDomainKey;
        public static readonly XName XDescription = ReferenceXml.Description;
        public static readonly XName XDisplayOrder = ReferenceXml.DisplayOrder;
        /// <summary>
        /// XId and XIdentifier are different names; names match case-sensitively and in full, so
        /// one never finds the other's element.
        /// </summary>
        public static readonly XName XId = ReferenceXml.Id;
        public static readonly XName XIdentifier = ReferenceXml.Identifier;
        public static readonly XName XIncludeInComposite = ReferenceXml.IncludeInComposite;
        public static readonly XName XIncludeMarkupOnSend = ReferenceXml.IncludeMarkupOnSend;
        public static readonly XName XIncludeOnSend = ReferenceXml.IncludeOnSend;
        public static readonly XName XIsChildReference = ReferenceXml.IsChildReference;
        public static readonly XName XIsComposite = ReferenceXml.IsComposite;
        public static readonly XName XIsCurrent = ReferenceXml.IsCurrent;
        public static readonly XName XIsDocumentSource = ReferenceXml.IsDocumentSource;
        public static readonly XName XIsRemoved = ReferenceXml.IsRemoved;
        public static readonly XName XIsTemplate = ReferenceXml.IsTemplate;
        public static readonly XName XOriginalInstanceId = ReferenceXml.OriginalInstanceId;
        public static readonly XName XReference = ReferenceXml.Reference;
        public static readonly XName XReferenceEntity = ReferenceXml.ReferenceEntity;
        /// <summary>
        /// XReferenceOriginalInstanceId and XOriginalInstanceId likewise stay distinct, and a
        /// loader must choose the one its XML uses.
        /// </summary>
        public static readonly XName XReferenceOriginalInstanceId = ReferenceXml.ReferenceOriginalInstanceId;
        public static readonly XName XReferenceType = ReferenceXml.ReferenceType;
        public static readonly XName XSourceEntity = ReferenceXml.SourceEntity;
        public static readonly XName XSourceFile = ReferenceXml.SourceFile;
        public static readonly XName XSourceLastUpdated = ReferenceXml.SourceLastUpdated;
    }
}
