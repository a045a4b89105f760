using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that installs an auto number. Its type name is "InstallAutoNumber"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class InstallAutoNumberDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "InstallAutoNumber";
        }

        public InstallAutoNumberDeployment() :
            base(Names.Name)
        {
        }

        public InstallAutoNumberDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
