/*
 * Intermediate type for component actions: Create forwards names whose third segment is "Value" to
 * ValueComponentInterfaceAction and returns null otherwise.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class ComponentInterfaceAction : InterfaceAction
    {
        public ComponentInterfaceAction(string name) : base(name)
        {
        }

        public ComponentInterfaceAction(PropertyCollection properties) : base(properties)
        {
        }

        public static ComponentInterfaceAction Create(PropertyCollection properties, string[] segments)
        {
            // segments[2] is read without a length check, relying on InterfaceAction.Create having
            // required more than two segments.
            if (segments[2] == "Value")
            {
                return ValueComponentInterfaceAction.Create(properties, segments);
            }
            else
            {
                return null;
            }
        }
    }
}
