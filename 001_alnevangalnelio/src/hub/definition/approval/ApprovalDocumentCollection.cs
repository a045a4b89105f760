/*
 * Keeps an approval's documents under "Documents", creating each item through
 * ApprovalDocument.Create, so the stored property name of each entry decides its subclass.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.approval
{
    public class ApprovalDocumentCollection : PropertiedCollection<ApprovalDocument>
    {
        private static class Names
        {

            public const string Documents = "Documents";

        }

        public ApprovalDocumentCollection() : base(Names.Documents, ApprovalDocument.Create)
        {
        }

        public ApprovalDocumentCollection(PropertyCollection properties) : base(properties, ApprovalDocument.Create)
        {
        }
    }
}
