/*
 * Settings-free log action named "GenerateQrCode"; it adds nothing to LogAction beyond its two
 * constructors.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class GenerateQrCode : LogAction<GenerateQrCode>
    {
        public GenerateQrCode() : base("GenerateQrCode")
        {
        }

        public GenerateQrCode(PropertyCollection properties) : base(properties)
        {
        }
    }
}
