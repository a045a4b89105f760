/*
 * Models an XFDF highlight, reads and writes its XML element through HighlightLoader, and exports
 * it as an FDF annotation. Coords holds a comma-separated vertex list. Points parses that list and
 * Quads groups it into quadrilaterals, while the export writes the same vertices as /QuadPoints.
 * The border step is overridden to do nothing for this subtype.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
   public class XfdfHighlight : XfdfFilledShapeBase
   {
      public override FdfEnums.AnnotationSubType SubType
      {
         get { return FdfEnums.AnnotationSubType.Highlight; }
      }

      public string Intensity { get; set; }

      public string IT { get; set; }

      public string Coords { get; set; }

      /// <summary>
      /// Parsed again from Coords on every read, so a change to Coords shows up at once.
      /// </summary>
      public List<AlnevanPoint> Points
      {
         get { return Coords.FromCommaSeparatedVerticesToPoints(); }
      }

      public List<AnnotationQuad> Quads
      {
         // Groups points four at a time. Eight points give two quads, while an empty list or a
         // count not divisible by four, such as six, gives no quads at all.
         get
         {
            List<AnnotationQuad> quads = new List<AnnotationQuad>();
            if (Points.Any() && Points.Count%4 == 0)
            {
               for (int i = 0; i < Points.Count; i += 4)
               {
                  quads.Add(new AnnotationQuad(Points[i], Points[i + 1], Points[i + 2], Points[i + 3]));
               }
            }
            return quads;
         }
      }


      /// <summary>
      /// /QuadPoints is built from the flat Points list, not from Quads, so a count not divisible
      /// by four is written as it is. A null or empty Coords adds no /QuadPoints entry.
      /// </summary>
      public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
      {
         if (base.ExportToFdf(document, objectWrapper))
         {
            if (!string.IsNullOrEmpty(Coords))
            {
               objectWrapper.Dictionary.AddDoubleArray("/QuadPoints", Points.SelectMany(p => new[] {p.X, p.Y}));
            }

            return true;
         }
         return false;
      }

      /// <summary>
      /// Empty override, so the base class's border handling does nothing for highlights and width
      /// and style add nothing through this step.
      /// </summary>
      protected override void fdfBorderInfo(PdfDocument document, FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid)
      {

      }
   }

   public class HighlightLoader
   {
      /// <summary>
      /// Reads the same attributes CreateXml writes. The filled-shape fields, interior color and
      /// fill opacity, are neither read nor written for highlights.
      /// </summary>
      public XfdfHighlight CreateFromXml(XElement HighlightXml)
      {
         XfdfHighlight Highlight = new XfdfHighlight
                {
             Color = HighlightXml.GetString("color"),
             Coords = HighlightXml.GetString("coords"),
             Creationdate = HighlightXml.GetString("creationdate"),
             Date = HighlightXml.GetString("date"),
             Flags = HighlightXml.GetString("flags"), 
             Intensity = HighlightXml.GetString("intensity"),
             IT = HighlightXml.GetString("IT"),
             Name = HighlightXml.GetString("name"),
             Opacity = HighlightXml.GetString("opacity"),
             Page = HighlightXml.GetInt("page"),
             Rect = HighlightXml.GetString("rect"),
             Rotation = HighlightXml.GetString("rotation"),
             Style = HighlightXml.GetString("style"),
             Subject = HighlightXml.GetString("subject"),
             Title = HighlightXml.GetString("title"),
             Width = HighlightXml.GetString("width"),
         };
         return Highlight;
      }

      /// <summary>
      /// Rotation is read in CreateFromXml and written here.
      /// </summary>
      public XElement CreateXml(XfdfHighlight Highlight)
      {
         XElement ele = new XElement(XfdfBase.XfdfNamespace + "highlight");
         ele.SetValue("color", Highlight.Color);
         ele.SetValue("coords", Highlight.Coords);
         ele.SetValue("creationdate", Highlight.Creationdate);
         ele.SetValue("date", Highlight.Date);
         ele.SetValue("flags", Highlight.Flags);
         ele.SetValue("intensity", Highlight.Intensity);
         ele.SetValue("IT", Highlight.IT);
         ele.SetValue("name", Highlight.Name);
         ele.SetValue("opacity", Highlight.Opacity);
         ele.EnsureSetValue("page", Highlight.Page);
         ele.SetValue("rect", Highlight.Rect);
         ele.SetValue("rotation", Highlight.Rotation);
         ele.SetValue("style", Highlight.Style);
         ele.SetValue("subject", Highlight.Subject);
         ele.SetValue("title", Highlight.Title);
         ele.SetValue("width", Highlight.Width);

         return ele;
      }

   }
}
