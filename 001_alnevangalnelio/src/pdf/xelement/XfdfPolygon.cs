using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;

using alnevan.galnelio.pdf.fdf.pdfGeneration;

namespace alnevan.galnelio.pdf.xelement
{

    /// <summary>
    /// A polygon keeps its outline as the raw vertices text and parses it into points on every read
    /// of Points.
    /// </summary>
    public class XfdfPolygon : XfdfFilledShapeBase
    {
    
        public override FdfEnums.AnnotationSubType SubType
        {
            get
            {
                return FdfEnums.AnnotationSubType.Polygon;
            }
        }

        public string Intensity { get; set; }

        public string IT { get; set; }

        public string Vertices { get; set; }

        public List<AlnevanPoint> Points
        {
           // Parsed again on each access, so callers looping over Points should hold the list
           // once.
           get { return XfdfExtensions.FromSemiColonSeparatedVerticesToPoints(Vertices); }
           
        }

        public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
        {
            if (base.ExportToFdf(document, objectWrapper))
            {
                // Compared lower-cased, so "Cloudy" and "CLOUDY" also take the cloud branch; a
                // null style goes to the else branch.
                if(Style?.ToLower() == "cloudy")
                {
                    // the style can be set to cloudscale. In that case there is an element in the dictionary for the cloudscale as well as for Polygon IT Cloud
                    StringBuilder cloudyDictionaries = new StringBuilder();
                    // With Intensity "2" this gives the border effect dictionary <</S/C/I 2>>.
                    cloudyDictionaries.AppendFormat("<</S/C/I {0}", Intensity);
                    cloudyDictionaries.Append(">>");
                    objectWrapper.Dictionary.Add("/BE", cloudyDictionaries.ToString());
                    objectWrapper.Dictionary.AddName("/IT", "PolygonCloud");
                }
                else
                {
                    // not sure why we need "IT"... at this point the polygon element has a style-type (which corresonds to this element)... but for some reason pdf-tron chooses the IT of the
                    // subtype to determine what entries can exist. Adding the additional entry here isn't ideal, ideally there would be a polygon object that has IT  = "filled" or similar for this scenario
                    objectWrapper.Dictionary.AddName("/IT", "PolygonDimension");
                }

                // Then add the coordinate points to the polygon
                objectWrapper.Dictionary.AddDoubleArray("/Vertices", Points.SelectMany(p => new[] { p.X, p.Y }),1);
                return true;
                
                
            }
            // Returns false when the base export declined, like the other subtypes here.
            return false;


        }

    }
}
