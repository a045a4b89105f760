/*
 * Concrete action whose default name "Interface-Component-Value-Set" is the four-segment name that
 * ValueComponentInterfaceAction.Create maps back to this type through its property constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class SetValueComponentInterfaceAction : ValueComponentInterfaceAction
    {
        public new static class Names
        {
            public const string SetValueComponentInterfaceAction = "Interface-Component-Value-Set";
        }

        public SetValueComponentInterfaceAction() : base(Names.SetValueComponentInterfaceAction)
        {
        }

        public SetValueComponentInterfaceAction(PropertyCollection properties) : base(properties)
        {
        }
    }
}
