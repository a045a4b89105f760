using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;

namespace alnevan.galnelio.pdf.xelement
{
    /// <summary>
    /// A squiggly underline whose coordinates arrive as one comma-separated coords string.
    /// </summary>
    public class XfdfSquiggly : XfdfFilledShapeBase
    {
    
        public override FdfEnums.AnnotationSubType SubType
        {
            get
            {
                return FdfEnums.AnnotationSubType.Squiggly;
            }
        }

        public string Intensity { get; set; }

        public string IT { get; set; }

        public string Coords { get; set; }

        // used for the squiggly annotation which can be composed of a multipart series of lines

        public List<AlnevanPoint> Points
        {
           get { return XfdfExtensions.FromCommaSeparatedVerticesToPoints(this.Coords); }
           
        }

        // another common way the points can be expressed as a quad (in pdf-tron's terms). Each Quad collection is the coordinates of a line segment
        public List<AnnotationQuad> Quads
        {
            get
            {
                List<AnnotationQuad> list = new List<AnnotationQuad>();
                // Points must come in whole groups of four; a count of 6, say, yields an empty
                // list rather than a partial quad.
                if(Points.Any() && Points.Count % 4 == 0)
                {
                    for (int i = 0; i < Points.Count; i+= 4)
                    {
                        // Points 0 to 3 make the first quad, 4 to 7 the second, and so on.
                        list.Add(new AnnotationQuad(Points[i], Points[i + 1], Points[i + 2], Points[i + 3]));
                    }
                }
                return list;
            }
        }

        public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
        {
            if (base.ExportToFdf(document, objectWrapper))
            {
                // Add the coordinate points as quad points
                if (!string.IsNullOrEmpty(Coords))
                {
                    objectWrapper.Dictionary.AddDoubleArray("/QuadPoints", Points.SelectMany(p => new[] { p.X, p.Y }),1);
                }
                return true;
            }
            return false;

        }

        /// <summary>
        /// Left empty so a squiggly writes no border information.
        /// </summary>
        protected override void fdfBorderInfo(PdfDocument document, FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid)
        {
        }

    }
}
