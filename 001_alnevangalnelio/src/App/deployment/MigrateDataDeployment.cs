using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that migrates data. Its type name is "MigrateData"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class MigrateDataDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "MigrateData";
        }

        public MigrateDataDeployment() :
            base(Names.Name)
        {
        }

        public MigrateDataDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
