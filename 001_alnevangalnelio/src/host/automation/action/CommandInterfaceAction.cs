/*
 * Intermediate type for command actions. Its Create builds an InvokeCommandInterfaceAction only
 * when the third name segment is "Invoke", and returns null for shorter names or any other
 * segment.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class CommandInterfaceAction : InterfaceAction
    {
        public CommandInterfaceAction(string name) : base(name)
        {
        }

        public CommandInterfaceAction(PropertyCollection properties) : base(properties)
        {
        }

        public static CommandInterfaceAction Create(PropertyCollection properties, string[] segments)
        {
            if (segments.Length > 2)
            {
                // For example "Interface-Command-Invoke" has segments[2] equal to "Invoke".
                if (segments[2] == "Invoke")
                {
                    return InvokeCommandInterfaceAction.Create(properties);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
