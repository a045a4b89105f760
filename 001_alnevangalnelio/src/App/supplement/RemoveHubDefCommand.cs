/*
 * Command change named "Remove"; it adds no members beyond the HubDefCommand base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class RemoveHubDefCommand : HubDefCommand
    {
        public RemoveHubDefCommand() : base("Remove") { }
        public RemoveHubDefCommand(PropertyCollection properties) : base(properties) { }
    }
}
