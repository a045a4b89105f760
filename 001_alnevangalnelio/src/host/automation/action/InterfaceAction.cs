/*
 * Abstract base for interface actions; its Create dispatches on the second name segment, "Command"
 * or "Component", to the matching subtype's factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public abstract class InterfaceAction : Action
    {
        public InterfaceAction(string propertyName) : base(propertyName)
        {
        }

        public InterfaceAction(PropertyCollection properties) : base(properties)
        {
        }

        public static Action Create(PropertyCollection properties, string[] segments)
        {
            // Requiring at least three segments lets both subtype factories read segments[2];
            // "Interface-Command" alone returns null.
            if (segments.Length > 2)
            {
                switch (segments[1])
                {
                    case "Command": return CommandInterfaceAction.Create(properties, segments);
                    case "Component": return ComponentInterfaceAction.Create(properties, segments);
                    default:
                        return null;
                }
            }
            return null;
        }
    }
}
