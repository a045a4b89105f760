/*
 * Models an XFDF line annotation and writes its FDF dictionary entries. Start and End hold
 * coordinate strings that become the /L endpoints, and Head and Tail name the arrow styles written
 * as /LE. The leader values and intent are copied as given when present. All entries are added
 * only after the base export succeeds.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.pdf.arrows;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
   public class XfdfLine : XfdfShapeBase
   {
      public override FdfEnums.AnnotationSubType SubType
      {
         get { return FdfEnums.AnnotationSubType.Line; }
      }

      public string End { get; set; }

      public string Head { get; set; }

      public string IT { get; set; }

      public string Pitchrun { get; set; }

      public string Slopetype { get; set; }
      
      public string Start  { get; set; }

      public string Tail { get; set; }

      public string LeaderLength { get; set; }

      public string LeaderExtend { get; set; }
      public string ContentsRichText { get; set; }


      /// <summary>
      /// Builds the point from the first two numbers that ToStruct yields for the coordinate
      /// string.
      /// </summary>
      public AlnevanPoint StartPoint
      {
         get { return Start.ToStruct(doubles => new AlnevanPoint(doubles[0], doubles[1])); }
      }
      public AlnevanPoint EndPoint
      {
         get { return End.ToStruct(doubles => new AlnevanPoint(doubles[0], doubles[1])); }
      }
      /// <summary>
      /// Parsed through EnumHelper with ArrowTypes.None passed as the fallback.
      /// </summary>
      public ArrowTypes HeadArrow
      {
         get { return EnumHelper<ArrowTypes>.Parse(Head, ArrowTypes.None); }
      }
      public ArrowTypes TailArrow
      {
         get { return EnumHelper<ArrowTypes>.Parse(Tail, ArrowTypes.None); }
      }

      public double LeaderLengthAsDouble
      {
         get
         {
            // An empty value gives 0. A non-numeric value throws, and parsing uses the invariant
            // culture.
            return !string.IsNullOrEmpty(LeaderLength) ? System.Convert.ToDouble(LeaderLength, System.Globalization.CultureInfo.InvariantCulture) : 0;
         }
      }
      /// <summary>
      /// Same rules as LeaderLengthAsDouble: empty gives 0, non-numeric text throws, and parsing
      /// uses the invariant culture.
      /// </summary>
      public double LeaderExtendAsDouble
      {
         get
         {
            return !string.IsNullOrEmpty(LeaderExtend) ? System.Convert.ToDouble(LeaderExtend, System.Globalization.CultureInfo.InvariantCulture) : 0;
         }
      }

      public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
      {
         if(base.ExportToFdf(document,objectWrapper))
         {
            // The four endpoint numbers travel as a PdfRectangle in start x, start y, end x, end y
            // order. For example, start (10,20) and end (110,20) give 10, 20, 110, 20.
            objectWrapper.Dictionary.AddRectangle("/L", new PdfRectangle(StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y));
            // /LE always gets two entries, head first and then tail, each written as the enum's
            // name.
            objectWrapper.Dictionary.AddValueArray("/LE", new[] { $"{HeadArrow}", $"{TailArrow}" });
            if (!string.IsNullOrEmpty(LeaderExtend))
            {
                // Leader values are written from the raw strings; the AsDouble properties are not
                // used here.
                objectWrapper.Dictionary.AddData("/LLE", LeaderExtend);
            }

            // /LL is added whenever LeaderLength is present.
            if (!string.IsNullOrEmpty(LeaderLength))
            {
                objectWrapper.Dictionary.Add("/LL", LeaderLength);
            }

            if (!string.IsNullOrEmpty(IT))
            {
                objectWrapper.Dictionary.Add("/IT", IT);
            }
            return true;
        }

        // Returns false when the base export declined, like the other subtypes here.
        return false;
      }
   }
}
