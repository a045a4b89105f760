/*
 * A RecipientStatus collection over the property store, either created under a name or wrapping an
 * existing PropertyCollection, with RecipientStatus.Create as its item factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.signature
{
    public class RecipientStatusCollection : PropertiedCollection<RecipientStatus>
    {
        public RecipientStatusCollection(string name) : base(name, RecipientStatus.Create)
        {
        }

        public RecipientStatusCollection(PropertyCollection properties) : base(properties, RecipientStatus.Create)
        {
        }
    }
}
