using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that migrates lookup values to entities. Its type name is "LookupToEntityMigration"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class LookupToEntityMigrationDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "LookupToEntityMigration";
        }

        public LookupToEntityMigrationDeployment() :
            base(Names.Name)
        {
        }

        public LookupToEntityMigrationDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
