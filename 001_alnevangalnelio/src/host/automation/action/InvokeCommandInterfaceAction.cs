/*
 * Concrete action for invoking a command. Built with no arguments, it is named
 * "Interface-Command-Invoke", the same name that Action.Create routes back to this type when
 * properties are reloaded.
 */
using alnevan.generators;
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class InvokeCommandInterfaceAction : CommandInterfaceAction
    {
        public new static class Names
        {
            public const string InvokeCommandInterfaceAction = "Interface-Command-Invoke";
        }

        public InvokeCommandInterfaceAction() : base(Names.InvokeCommandInterfaceAction)
        {
        }

        public InvokeCommandInterfaceAction(PropertyCollection properties) : base(properties)
        {
        }


        public static InvokeCommandInterfaceAction Create(PropertyCollection properties)
        {
            return new InvokeCommandInterfaceAction(properties);
        }
    }
}
