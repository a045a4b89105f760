/*
 * Represents a text note annotation with an optional popup and writes it into an FDF object on top
 * of the coloured base export. After the base export succeeds, it adds the print flag, its own
 * /Rect, the icon as /Name and, when a popup rectangle exists, a linked popup object.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
namespace alnevan.galnelio.pdf.xelement
{
    public class XfdfText : XfdfColoredBase
    {

        protected override bool OverridesRect
        {
            get { return true; }
        }

        public override FdfEnums.AnnotationSubType SubType
        {
            get { return FdfEnums.AnnotationSubType.Text; }
        }


        // these props are specific to FDF text
        public string Icon { get; set; }

        /// <summary>
        ///  Separate Popup Date string.
        /// </summary>
        public string PopupDateString { get; set; }

        
        /// <summary>
        /// On-screen rectangle for this Popup.
        /// </summary>
        public string PopupRectString { get; set; }
        
        public AlnevanRect PopupXfdfRect
        {
            get
            {
                // PopupRectString is parsed into doubles; the first two form one corner point and
                // the next two form the other.
                return this.PopupRectString.ToStruct(doubles => new AlnevanRect(new AlnevanPoint(doubles[0], doubles[1]), new AlnevanPoint(doubles[2], doubles[3])));
            }
        }

        public double[] PopupXfdfRectAsDoubles
        {
            get { return this.PopupXfdfRect.ToDoubleArray(); }
        }

        public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
        {
            var opacity = Opacity;
            // A zero opacity is exported as "1". The old value is put back only when the base
            // export fails, so after a successful export Opacity stays "1".
            if(OpacityAsDouble == 0)
            {
                Opacity = "1";
            }
            if (base.ExportToFdf(document, objectWrapper))
            {
                objectWrapper.Dictionary.AddInteger("/F", (int)FdfEnums.AnnotationFlags.Print);
                if (!string.IsNullOrEmpty(Rect))
                {
                    // The second and fourth values swap places when the rectangle is built:
                    // "10,20,110,70" gives PdfRectangle(10, 70, 110, 20).
                    var doubles = Rect.ToDoubleArray();
                    objectWrapper.Dictionary.AddRectangle("/Rect",
                        new PdfRectangle(doubles[0], doubles[3], doubles[2], doubles[1]));
                }
                if (!string.IsNullOrEmpty(Icon)) objectWrapper.Dictionary.AddName("/Name", Icon); 

                // A popup with a rect shares the note's Flags and is referenced from the note
                // through /Popup.
                if (!string.IsNullOrEmpty(PopupRectString))
                {
                    var popupobj = objectWrapper.AddAssociatedObject(document,
                            new XfdfPopup{Rect = this.PopupRectString, Date=   this.PopupDateString, Flags= this.Flags}, true);
                    objectWrapper.Dictionary.AddRefNo("/Popup", popupobj.ProposedIndex);
                }
              
                return true;
            }

            Opacity = opacity;
            return false;
        }


        protected override void fdfBorderInfo(PdfDocument document, FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid)
        {
           // Border has no meaning in this context
           
        }
        
    }
}
