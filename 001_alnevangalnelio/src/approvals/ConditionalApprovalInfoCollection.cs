/*
 * Keeps a typed list of conditional approvals over a property collection, either starting a new
 * one under the given name or wrapping an existing one. Each entry is wrapped as a
 * ConditionalApprovalInfo by createConditionalApprovalInfo.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
    public class ConditionalApprovalInfoCollection : PropertiedCollection<ConditionalApprovalInfo>
    {
        public ConditionalApprovalInfoCollection(string name)
            : base(name, createConditionalApprovalInfo) { }
        public ConditionalApprovalInfoCollection(PropertyCollection properties)
            : base(properties, createConditionalApprovalInfo) { }

        private static ConditionalApprovalInfo createConditionalApprovalInfo(PropertyCollection properties)
        {
            return new ConditionalApprovalInfo(properties);
        }
    }
}
