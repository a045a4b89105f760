using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that installs an entity set; RepairEntitySetDeployment adds the repair options. Its type name is "InstallEntitySet"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class EntitySetDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "InstallEntitySet";
        }

        public EntitySetDeployment() :
            base(Names.Name)
        {
        }

        public EntitySetDeployment(string name) :
            base(name)
        {
        }

        public EntitySetDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
