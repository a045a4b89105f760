/*
 * Page layouts for printing QR codes, four-by-five or two-by-two.
 */
using System;

namespace alnevan.galnelio.kpi.domain.qrcode
{
    [Serializable]
    public enum QRCodePrintLayout
    {
        FourByFive,
        TwoByTwo
    }
}
