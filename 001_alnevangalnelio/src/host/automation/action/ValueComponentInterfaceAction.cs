/*
 * Base for value-related component actions. Its Create reads the fourth name segment and builds a
 * Set or Validate action directly from the properties. It returns null for any other segment or
 * for a name with fewer than four segments.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class ValueComponentInterfaceAction : ComponentInterfaceAction
    {
        public ValueComponentInterfaceAction(string name) : base(name)
        {
        }

        public ValueComponentInterfaceAction(PropertyCollection properties) : base(properties)
        {
        }

        public static ValueComponentInterfaceAction Create(PropertyCollection properties, string[] segments)
        {
            // Example: "Interface-Component-Value-Set" gives segments[3] equal to "Set".
            if (segments.Length > 3)
            {
                switch (segments[3])
                {
                    case "Set": return new SetValueComponentInterfaceAction(properties);
                    case "Validate": return new ValidateValueComponentInterfaceAction(properties);
                    default:
                        return null;
                }
            }
            return null;
        }
    }
}
