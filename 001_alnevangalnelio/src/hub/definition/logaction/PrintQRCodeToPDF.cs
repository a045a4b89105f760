/*
 * Settings-free log action named "PrintQRCodeToPDF"; LogActionFactory uses the same string as the
 * case that rebuilds it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class PrintQRCodeToPDF : LogAction<PrintQRCodeToPDF>
    {
        public PrintQRCodeToPDF() : base("PrintQRCodeToPDF")
        {
        }

        public PrintQRCodeToPDF(PropertyCollection properties) : base(properties)
        {
        }
    }
}
