/*
 * Models a popup annotation that exports like its base but adds an /Open entry and writes no
 * border information.
 */
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;

namespace alnevan.galnelio.pdf.xelement
{
    internal class XfdfPopup: XfdfBase
    {
        public override FdfEnums.AnnotationSubType SubType
        {
            get
            {
                return FdfEnums.AnnotationSubType.Popup;
            }
        }

        public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
        {
            if (base.ExportToFdf(document, objectWrapper))
            {
                // This is added only once the base export returns true; when the base returns
                // false, nothing is added and false is passed on.
                objectWrapper.Dictionary.Add("/Open", "no");
                return true;
            }
            return false;
        }

        protected override void fdfBorderInfo(PdfDocument document, FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid)
        {
            // pop ups don't have this border information either
            return;
        }
    }
}
