/*
 * Holds a list of approvals under the property name "Approvals", turning each stored entry into an
 * Approval through Approval.Create.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.approval
{
    public class ApprovalCollection : PropertiedCollection<Approval>
    {
        private static class Names
        {

            public const string Approvals = "Approvals";

        }

        public ApprovalCollection() : base(Names.Approvals, Approval.Create)
        {
        }

        public ApprovalCollection(PropertyCollection properties) : base(properties, Approval.Create)
        {
        }
    }
}
