using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Supplement entry that updates an existing LookupListValue; the settings it changes are read from its
    /// stored properties through the base accessors.
    /// </summary>
    public class UpdateLookupListValue : LookupListValue
    {
        public UpdateLookupListValue() : base("Update")
        {
        }

        public UpdateLookupListValue(PropertyCollection properties) : base(properties)
        {
        }
    }
}
