/*
 * A document variant identified by a numeric document id, stored as a long property under the root
 * name "CompositeDocument".
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.approval
{
    [Bindable(true)]
    public class CompositeApprovalDocument : ApprovalDocument
    {
        public static class Names
        {
            /// <summary>
            /// Matches the "CompositeDocument" case in ApprovalDocument.Create, so stored entries
            /// with this name load back as this type.
            /// </summary>
            public const string CompositeDocument = "CompositeDocument";
            public const string DocumentId = "DocumentId";
        }

        public long DocumentId() => Properties.Long(Names.DocumentId);

        public CompositeApprovalDocument DocumentId(long id)
        {
            Properties.Long(Names.DocumentId, id);
            return this;
        }

        //One of the "Required" constructors
        public CompositeApprovalDocument() : base(Names.CompositeDocument)
        {
        }

        //One of the "Required" constructors
        public CompositeApprovalDocument(PropertyCollection properties) : base(properties)
        {
        }
    }
}
