/*
 * Form definition with no settings of its own: it is named "AddQRCode" when created new, or it
 * wraps a given property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
    public class AddQRCode : Form<AddQRCode>
    {
        public AddQRCode() : base("AddQRCode")
        {
        }
        
        public AddQRCode(PropertyCollection properties) : base(properties)
        {
        }
    }
}
