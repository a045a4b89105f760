/*
 * Models an XFDF ink annotation whose stroke data is one vertex string, Gesture, kept in a gesture
 * element inside an inklist child element. InkLoader reads and writes that nesting along with the
 * common attributes. ExportToFdf writes the gesture's coordinates as /InkList, but only after the
 * base export succeeds.
 */
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
   public class XfdfInk : XfdfColoredBase
   {
      public override FdfEnums.AnnotationSubType SubType
      {
         get { return FdfEnums.AnnotationSubType.Ink; }
      }

      public string Bm { get; set; }

      public string Gesture { get; set; }

      /// <summary>
      /// Parsed from Gesture on every read.
      /// </summary>
      public System.Collections.Generic.List<AlnevanPoint> GestureAsPoints
      {
         get { return Gesture.FromCommaSeparatedVerticesToPoints(); }
      }
      
      public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
      {
         if (base.ExportToFdf(document, objectWrapper))
         {
            // The dictionary values come from FromCoordPairsToDoubleArray, not from the vertex
            // parser behind GestureAsPoints.
            objectWrapper.Dictionary.AddDoubleArray("/InkList", Gesture.FromCoordPairsToDoubleArray(), 2);
            return true;
         }

         // Returns false when the base export declined, like the other subtypes here.
         return false;
      }
   }

   public class InkLoader
   {
      public XfdfInk CreateFromXml(XElement inkXml)
      {
         XfdfInk Ink = new XfdfInk
                {
             Bm = inkXml.GetString("bm"),
             Color = inkXml.GetString("color"),
             Creationdate = inkXml.GetString("creationdate"),
             Date = inkXml.GetString("date"),
             Flags = inkXml.GetString("flags"),
             Name = inkXml.GetString("name"),
             Opacity = inkXml.GetString("opacity"),
             Page = inkXml.GetInt("page"),
             Rect = inkXml.GetString("rect"),
             Rotation = inkXml.GetString("rotation"),
             Style = inkXml.GetString("style"),
             Subject = inkXml.GetString("subject"),
             Title = inkXml.GetString("title"),
             Width = inkXml.GetString("width"),
         };
         // Gesture comes from the gesture child inside the inklist child, not from an attribute.
         XElement inkListElement = inkXml.Element(XfdfBase.XfdfNamespace + "inklist");
         Ink.Gesture = inkListElement.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "gesture");
         return Ink;
      }


      /// <summary>
      /// Page goes through EnsureSetValue and the other attributes through SetValue. The inklist
      /// wrapper is always added, mirroring the nesting that CreateFromXml reads.
      /// </summary>
      public XElement CreateXml(XfdfInk ink)
      {
         XElement ele = new XElement(XfdfBase.XfdfNamespace + "ink");
         ele.SetValue("bm", ink.Bm);
         ele.SetValue("color", ink.Color);
         ele.SetValue("creationdate", ink.Creationdate);
         ele.SetValue("date", ink.Date);
         ele.SetValue("flags", ink.Flags);
         ele.SetValue("name", ink.Name);
         ele.SetValue("opacity", ink.Opacity);
         ele.EnsureSetValue("page", ink.Page);
         ele.SetValue("rect", ink.Rect);
         ele.SetValue("rotation", ink.Rotation);
         ele.SetValue("style", ink.Style);
         ele.SetValue("subject", ink.Subject);
         ele.SetValue("title", ink.Title);
         ele.SetValue("width", ink.Width);
         XElement inkListElement = new XElement(XfdfBase.XfdfNamespace + "inklist");
         inkListElement.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "gesture",ink.Gesture);
         
         ele.Add(inkListElement);
         return ele;
      }

    }

}
