/*
 * Two string constants, each equal to its own name.
 */
using System;

namespace alnevan.galnelio.qrcode
{
    public class QRCodeTargetBaseAttribute
    {
        public const String QRCodeCount = "QRCodeCount";
        public const String QRCodeIndicator = "QRCodeIndicator";
    }
}
