/*
 * Concrete action whose default name "Interface-Component-Value-Validate" is the four-segment name
 * that ValueComponentInterfaceAction.Create maps back to this type through its property
 * constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class ValidateValueComponentInterfaceAction : ValueComponentInterfaceAction
    {
        public new static class Names
        {
            public const string ValidateValueComponentInterfaceAction = "Interface-Component-Value-Validate";
        }

        public ValidateValueComponentInterfaceAction() : base(Names.ValidateValueComponentInterfaceAction)
        {
        }

        public ValidateValueComponentInterfaceAction(PropertyCollection properties) : base(properties)
        {
        }
    }
}
