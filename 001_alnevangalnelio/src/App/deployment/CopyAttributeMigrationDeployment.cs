using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that copies the values of one attribute to another. Its type name is "CopyAttributeMigration"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class CopyAttributeMigrationDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "CopyAttributeMigration";
        }

        public CopyAttributeMigrationDeployment() :
            base(Names.Name)
        {
        }

        public CopyAttributeMigrationDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
