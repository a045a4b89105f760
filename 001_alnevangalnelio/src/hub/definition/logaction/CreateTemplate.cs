/*
 * Log action with no settings of its own beyond those inherited from LogAction. The parameterless
 * constructor names its collection "CreateTemplate", which is the key LogActionFactory matches to
 * rebuild it from stored properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class CreateTemplate : LogAction<CreateTemplate>
    {
        public static class Names
        {
            public const string CreateTemplate = "CreateTemplate";
        }

        public CreateTemplate() : base("CreateTemplate")
        {
        }

        public CreateTemplate(PropertyCollection properties) : base(properties)
        {
        }
    }
}
