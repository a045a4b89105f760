using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing HubDefApprovalStep; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateHubDefApprovalStep : HubDefApprovalStep
    {
        public UpdateHubDefApprovalStep() : base("Update")
        {
        }

        public UpdateHubDefApprovalStep(PropertyCollection properties) : base(properties)
        {
        }
    }
}
