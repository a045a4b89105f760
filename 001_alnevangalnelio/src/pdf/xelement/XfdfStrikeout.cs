using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
namespace alnevan.galnelio.pdf.xelement
{
    /// <summary>
    /// Strikeout markup whose coords list is written as the PDF /QuadPoints array.
    /// </summary>
    public class XfdfStrikeout : XfdfFilledShapeBase
    {
        public override FdfEnums.AnnotationSubType SubType
        {
            get { return FdfEnums.AnnotationSubType.StrikeOut;  }
        }

        public string Intensity { get; set; }
        public string IT { get; set; }
        public string Coords { get; set; }


        /// <summary>
        /// convert coords string to list of alnevan points.
        /// </summary>
        public List<AlnevanPoint> Points
        {
            // Parsed afresh on every access, so the Quads loop re-parses Coords for each use.
            get { return this.Coords.FromCommaSeparatedVerticesToPoints(); }
        }


        /// <summary>
        /// Convert the points list into a list of PDF annotation quads.
        /// </summary>
        public List<AnnotationQuad> Quads
        {
            get
            {
                var list = new List<AnnotationQuad>();
                // Four points make one quad; a count not divisible by four gives an empty list
                // rather than a partial one.
                if (Points.Any() && Points.Count % 4 == 0)
                {
                    for (int i = 0; i < Points.Count; i = i + 4)
                    {
                        list.Add(new AnnotationQuad(Points[i], Points[i + 1], Points[i + 2], Points[i + 3])) ;
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Create the appropriate fdf objects to represent this (XFDF) strikeout.
        /// </summary>
        public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
        {

            if (base.ExportToFdf(document, objectWrapper))
            {
                if (!string.IsNullOrEmpty(Coords))
                {
                    // All points are written as flat X,Y pairs even when their count is not a
                    // multiple of four.
                    objectWrapper.Dictionary.AddDoubleArray("/QuadPoints", Points.SelectMany<AlnevanPoint, double>(p => new double[] { p.X, p.Y }), 1);

                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Left empty so the strikeout gets no border entry.
        /// </summary>
        protected override void fdfBorderInfo(PdfDocument document, FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid)
        {
           // Border has no meaning in this context
           
        }
        
    }
}
