using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that migrates a hub. Its type name is "MigrateHub"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class MigrateHubDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "MigrateHub";
        }

        public MigrateHubDeployment() :
            base(Names.Name)
        {
        }

        public MigrateHubDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
