/*
 * A QR code field definition. It only names its type, "QRCode", and takes every other setting from
 * Field.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class QRCode : Field<QRCode>
    {
        #region Object Model

        public override string Type
        {
            get { return "QRCode"; }
        }

        #region Construction

        public QRCode() : base("QRCode") { }

        public QRCode(PropertyCollection properties) : base(properties) { }

        #endregion Construction

        #endregion Object Model
    }
}
