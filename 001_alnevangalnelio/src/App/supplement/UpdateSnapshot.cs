using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing Snapshot; the settings it changes are read from
    /// its stored properties through the base accessors.
    /// </summary>
    public class UpdateSnapshot : SupplementSnapshot
    {
        public UpdateSnapshot() : base("Update")
        {
        }

        public UpdateSnapshot(PropertyCollection properties) : base(properties)
        {
        }
    }
}
