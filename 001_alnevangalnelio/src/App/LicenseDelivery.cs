/*
 * Names one license to deliver, marked bindable, with a copy constructor that assigns the name
 * from the source.
 */
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class LicenseDelivery
    {
        public LicenseDelivery()
        {
        }

        public LicenseDelivery(LicenseDelivery licenseDelivery)
        {
            this.Name = licenseDelivery.Name;
        }

        [Bindable(true)]
        public string Name { get; set; }
    }
}
