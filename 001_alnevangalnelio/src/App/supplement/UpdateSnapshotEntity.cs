using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing SnapshotEntity; the settings it changes are read from
    /// its stored properties through the base accessors.
    /// </summary>
    public class UpdateSnapshotEntity : SnapshotEntity
    {
        public UpdateSnapshotEntity() : base("Update")
        {
        }

        public UpdateSnapshotEntity(PropertyCollection properties) : base(properties)
        {
        }
    }
}
