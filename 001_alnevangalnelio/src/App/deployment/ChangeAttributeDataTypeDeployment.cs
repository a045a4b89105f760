using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that changes the data type of an attribute. Its type name is "ChangeAttributeDataType"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class ChangeAttributeDataTypeDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "ChangeAttributeDataType";
        }

        public ChangeAttributeDataTypeDeployment() :
            base(Names.Name)
        {
        }

        public ChangeAttributeDataTypeDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
