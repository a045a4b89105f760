/*
 * Form definition with no settings of its own: it is named "DriveUpload" when created new, or it
 * wraps a given property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class DriveUpload : Form<DriveUpload>
    {
        public DriveUpload() : base("DriveUpload")
        {
        }

        public DriveUpload(PropertyCollection properties) : base(properties)
        {
        }
    }     
}
