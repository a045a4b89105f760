using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing LookupList; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateLookupList : LookupList
    {
        public UpdateLookupList() : base("Update")
        {
        }

        public UpdateLookupList(PropertyCollection properties) : base(properties)
        {
        }
    }
}
