/*
 * Attribute names for QR code items: target record, scope and type, plus the link and label.
 */
namespace alnevan.galnelio.qrcode
{
    public static class QRCodeAttribute
    {
        public const string TargetRecord = "TargetRecord";
        public const string QRCodeLink = "QRCodeLink";
        public const string Label = "Label";
        public const string TargetScope = "TargetScope";
        public const string TargetType = "TargetType";
    }
}
