/*
 * Converts XFDF markup into annotation objects, turns those objects back into XFDF XML, and writes
 * them into FDF annotation dictionaries. Parsing loads the text, gathers the children of every
 * annots element and dispatches each child on its element name to a per-type loader. Serializing
 * runs the other way: it dispatches on the object's runtime type to the same loader's CreateXml
 * and nests the results under a fresh xfdf/annots tree. The export side builds up each FDF
 * dictionary in layers, from the common base through the colored and shape subclasses, each adding
 * its own keys after the base call succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.geometry;

namespace alnevan.galnelio.pdf.xelement {
  /// <summary>
  /// Stateless dispatcher between XElement annotations and XfdfBase objects; a new loader is
  /// created for each element, so one instance can be reused freely.
  /// </summary>
  public class XfdfAnnotationFactory {
    /// <summary>
    /// Element types the factory does not recognise come back as null and are dropped here. The
    /// test `!= true` keeps an element both when exclusions is null and when its Name is absent
    /// from the set. With exclusions {"a1"}, an annotation named "a1" is skipped and one named "a2"
    /// is kept.
    /// </summary>
    public List<XfdfBase> ParseXfdf(string data, bool keepXmlSource = false, IPdfTextHelper textHelper = null, HashSet<string> exclusions = null) {
      var xfdfAnnotations = new List<XfdfBase>();
      parseData(
        data, 
        (xelements) => { 
          foreach (var element in xelements) {
            var xfdfElement = CreateFromXElement(element, keepXmlSource, textHelper);
            if (xfdfElement !=  null) {
                if (exclusions?.Contains(xfdfElement.Name) != true) {
                  xfdfAnnotations.Add(xfdfElement);
                }
              }
          }
        }
      );
      return xfdfAnnotations;
    }

    public List<XElement> ParseXfdfToXElements(string data) {
      var elements = new List<XElement>();
      parseData(
        data,
        (xelements) => { elements.AddRange(xelements); }
      );
      return elements;
    }

    /// <summary>
    /// Malformed XML makes XElement.Load throw, so nothing is collected. Descendants never returns
    /// null, so the Any check is what matters: with no annots element the callback is not invoked
    /// and callers return an empty list. If there are several annots elements, Elements() joins
    /// their children in document order.
    /// </summary>
    private void parseData(string data, Action<IEnumerable<XElement>> callback) {
      using (TextReader sr = new StringReader(data)) {
        var xDoc = XElement.Load(sr);
        var results = xDoc.Descendants(XfdfBase.XfdfNamespace + "annots");
        if (results != null && results.Any()) {
          callback(results.Elements());
        }
      }

    }

    /// <summary>
    /// Only the local name is checked, so an annots element in any namespace is accepted. Unlike
    /// ParseXfdf, unknown child elements are added as null entries rather than skipped, and the XML
    /// source is never kept.
    /// </summary>
    public List<XfdfBase> ParseXfdfAnnotations(XElement annotationsElement) {
      if (annotationsElement == null || annotationsElement.Name.LocalName != "annots") {
        throw new ArgumentException(@"Must be an XElement with a local name of ""annots""", "annotationsElement");
      }
      var annotations = new List<XfdfBase>();
      foreach (var element in annotationsElement.Elements()) {
        annotations.Add(CreateFromXElement(element));
      }
      return annotations;
    }

    /// <summary>
    /// The match uses the local name only and is case-sensitive, so "Square" or an element in a
    /// foreign namespace falls to the default and yields null. Only freetext and text objects keep
    /// the source element and helper, and only when keepXmlSource is set; every other type ignores
    /// both arguments.
    /// </summary>
    public XfdfBase CreateFromXElement(XElement element, bool keepXmlSource = false, IPdfTextHelper helper = null) {
      switch (element.Name.LocalName) {
        case "square":
          return new SquareLoader().CreateFromXml(element);
        case "line":
          return new LineLoader().CreateFromXml(element);
        case "circle":
          return new CircleLoader().CreateFromXml(element);
        case "polygon":
          return new PolygonLoader().CreateFromXml(element);
        case "ink":
          return new InkLoader().CreateFromXml(element);
        case "freetext":
          var freetext = new FreetextLoader().CreateFromXml(element);
          if (keepXmlSource) {
            freetext.Source = element;
            freetext.Helper = helper;
          }
          return freetext;
        case "stamp":
          return new StampLoader().CreateFromXml(element);
        case "highlight":
          return new HighlightLoader().CreateFromXml(element);
        case "strikeout":
          return new StrikeoutLoader().CreateFromXml(element);
        case "squiggly":
          return new SquigglyLoader().CreateFromXml(element);
        case "underline":
          return new UnderlineLoader().CreateFromXml(element);
        case "text":
          var text = new TextLoader().CreateFromXml(element);
          if (keepXmlSource) {
            text.Source = element;
            text.Helper = helper;
          }
          return text;
        default:
          return null;
      }
    }


    /// <summary>
    /// Dispatches on the runtime type. A null argument matches no type pattern and returns null, as
    /// does any XfdfBase subclass not listed.
    /// </summary>
    public XElement CreateFromXfdf(XfdfBase xfdfElement) {
      switch (xfdfElement) {
        case XfdfSquare square:
          return new SquareLoader().CreateXml(square);
        case XfdfLine line:
          return new LineLoader().CreateXml(line);
        case XfdfCircle circle:
          return new CircleLoader().CreateXml(circle);
        case XfdfPolygon polygon:
          return new PolygonLoader().CreateXml(polygon);
        case XfdfInk ink:
          return new InkLoader().CreateXml(ink);
        case XfdfFreetext freetext:
          return new FreetextLoader().CreateXml(freetext);
        case XfdfStamp stamp:
          return new StampLoader().CreateXml(stamp);
        case XfdfHighlight highlight:
          return new HighlightLoader().CreateXml(highlight);
        case XfdfStrikeout strikeout:
          return new StrikeoutLoader().CreateXml(strikeout);
        case XfdfSquiggly squiggly:
          return new SquigglyLoader().CreateXml(squiggly);
        case XfdfUnderline underline:
          return new UnderlineLoader().CreateXml(underline);
        case XfdfText text:
          return new TextLoader().CreateXml(text);
        default:
          return null;
      }
    }

    /// <summary>
    /// Builds an xfdf root with xml:space="preserve" and an empty annots child, then fills that
    /// child in place. The document already holds it, so the additions show up in the returned
    /// XDocument. Unless duplicates are allowed, only the first annotation with a given Name is
    /// kept. Two null names also count as duplicates, because a HashSet accepts null. A null from
    /// CreateFromXfdf is passed to Add, which ignores null content.
    /// </summary>
    public XDocument GenerateXDocFromXfdf(List<XfdfBase> xfdfElements, bool allowDuplicates = false) {
      var annotsElement = new XElement(XfdfBase.XfdfNamespace + "annots");
      var elements = new XDocument(
        new XDeclaration("1.0", "utf-8", "no"),
        new XElement(XfdfBase.XfdfNamespace + "xfdf", new object[]
          {
            annotsElement,
            new XAttribute(XNamespace.Xml + "space", "preserve")
          }
        )
      );
      var found = !allowDuplicates ? new HashSet<string>() : null;
      foreach(var xfdfElement in xfdfElements) {
        if (!allowDuplicates) {
          if (found.Contains(xfdfElement.Name)) continue;
          found.Add(xfdfElement.Name);
        }
        annotsElement.Add(CreateFromXfdf(xfdfElement));
      }
      return elements;
    }
  }

  #region XfdfBase types
  /// <summary>
  /// Common XFDF annotation fields, stored as the raw strings read from XML; the typed accessors
  /// below parse them on demand.
  /// </summary>
  public abstract class XfdfBase {
    public static XNamespace XfdfNamespace = "http://ns.adobe.com/xfdf/";
    public abstract alnevan.galnelio.pdf.fdf.FdfEnums.AnnotationSubType SubType { get; }

    public string Creationdate { get; set; }
    public string Date { get; set; }
    public string Flags { get; set; }
    public string Name { get; set; }
    public int Page { get; set; }
    public string Rect { get; set; }
    public string Style { get; set; }
    public string Subject { get; set; }
    public string Title { get; set; }
    public string Width { get; set; }
    public string Rotation { get; set; }
    public string Contents { get; set; }
    /// <summary>
    /// The first two numbers of Rect become one corner point and the next two the other, e.g.
    /// "10,20,110,220" gives (10,20) and (110,220).
    /// </summary>
    public alnevan.galnelio.geometry.AlnevanRect XfdfRect => Rect.ToStruct((doubles) => new alnevan.galnelio.geometry.AlnevanRect(new AlnevanPoint(doubles[0], doubles[1]), new AlnevanPoint(doubles[2], doubles[3])));
    public double[] XfdfRectAsDoubles => XfdfRect.ToDoubleArray();

    /// <summary>
    /// A null or empty Rotation reads as 0. Any other text goes to Double.Parse, which uses the
    /// current culture and throws on non-numeric text.
    /// </summary>
    public double RotationAsDouble {
      get {
        if (!string.IsNullOrEmpty(Rotation)) {
          return Double.Parse(Rotation);
        }
        return 0;
      }

    }

    /// <summary>
    /// Set by the factory only for freetext and text annotations parsed with keepXmlSource;
    /// otherwise null.
    /// </summary>
    internal XElement Source {
      set; get;
    }
    internal alnevan.galnelio.pdf.fdf.IPdfTextHelper Helper { set; get; }

    /// <summary>
    /// When true, the base export leaves /Rect out so a subclass can write it in its own corner
    /// order.
    /// </summary>
    protected virtual bool OverridesRect => false;

    /// <summary>
    /// Writes the keys every annotation shares; optional string fields are added only when
    /// non-empty. /F always receives the same fixed value, and the Flags property is not consulted.
    /// The Style name is mapped to its position in the list, and an unknown or null style gives -1,
    /// which Math.Max clamps to 0. For example, "dash" maps to 1 and "cloudy" to 0. fdfBorderInfo
    /// is virtual, so a shape subclass's override runs at this point, before that subclass adds its
    /// own keys. The method always returns true, which lets subclass overrides continue.
    /// </summary>
    public virtual bool ExportToFdf(alnevan.galnelio.pdf.fdf.pdfGeneration.PdfDocument document, alnevan.galnelio.pdf.fdf.FdfObjectWrapper objectWrapper) {
      var genericDict = objectWrapper.Dictionary;
      genericDict.AddName("/Type", "Annot");
      genericDict.AddName("/Subtype", SubType.ToString());
      genericDict.AddInteger("/Page", Page);
      if (!string.IsNullOrEmpty(Rect) && !OverridesRect) {
        var rectangle = Rect.ToDoubleArray();
        genericDict.AddRectangle("/Rect", new PdfRectangle(rectangle[0], rectangle[1], rectangle[2], rectangle[3]));
      }
      genericDict.AddData("/F", 708.ToString());
      if (!string.IsNullOrEmpty(Creationdate)) {
        genericDict.AddPdfString("/CreationDate", Creationdate);
      }
      if (!string.IsNullOrEmpty(Date)) {
        genericDict.AddPdfString("/M", Date);
      }
      if (!string.IsNullOrEmpty(Name)) {
        genericDict.AddPdfString("/NM", Name);
      }
      if (!string.IsNullOrEmpty(Subject)) {
        genericDict.AddPdfString("/Subj", Subject);
      }
      if (!string.IsNullOrEmpty(Title)) {
        genericDict.AddPdfString("/T", Title);
      }
      if (!string.IsNullOrEmpty(Rotation)) {
        genericDict.AddData("/Rotate", Rotation);
      }
      if (!string.IsNullOrEmpty(Contents)) {
        genericDict.AddPdfString("/Contents", Contents);
      }
      fdfBorderInfo(document, objectWrapper, Width, (FdfEnums.BorderStyle)Math.Max(0, Array.IndexOf(new[] { "solid", "dash", "bevelled", "inset", "underline" }, Style)));
      return true;
    }

    /// <summary>
    /// A missing width is written as 0. The style's integer value indexes BorderCodeLetter, so it
    /// must lie within that table. With width "2" the result has the form "&lt;&lt;/W
    /// 2/S/...&gt;&gt;" and is stored under /BS.
    /// </summary>
    protected virtual void fdfBorderInfo(alnevan.galnelio.pdf.fdf.pdfGeneration.PdfDocument document, alnevan.galnelio.pdf.fdf.FdfObjectWrapper objectWrapper, string width, alnevan.galnelio.pdf.fdf.FdfEnums.BorderStyle style = alnevan.galnelio.pdf.fdf.FdfEnums.BorderStyle.Solid) {

      if (string.IsNullOrEmpty(width)) {
        width = "0";
      }
      var borderInfo = new System.Text.StringBuilder();
      borderInfo.AppendFormat("<</W {0}/S/{1}", width, FdfEnums.BorderCodeLetter[(int)style]);
      borderInfo.Append(@">>");
      objectWrapper.Dictionary.Add("/BS", borderInfo.ToString());
    }



  }

  public abstract class XfdfColoredBase : XfdfBase {
    public string Color { get; set; }
    public string Opacity { get; set; }
    public AlnevanPdfColor ColorAsColor => Color.ToColor();

    /// <summary>
    /// A null, empty or whitespace Opacity reads as fully opaque (1).
    /// </summary>
    public double OpacityAsDouble {
      get {
        if (!string.IsNullOrWhiteSpace(Opacity)) {
          return Opacity.ToDouble();
        }
        return 1;
      }
    }

    /// <summary>
    /// Adds color entries only after the base entries succeed. The color string is converted
    /// through AlnevanPdfColor for /C, while /CA receives the Opacity text exactly as stored.
    /// </summary>
    public override bool ExportToFdf(alnevan.galnelio.pdf.fdf.pdfGeneration.PdfDocument document, alnevan.galnelio.pdf.fdf.FdfObjectWrapper objectWrapper) {
      if (base.ExportToFdf(document, objectWrapper)) {
        var genericDict = objectWrapper.Dictionary;
        if (!string.IsNullOrEmpty(Color)) {
          genericDict.Add("/C", XfdfToFdfWriter.ColorFromAlnevanColor(ColorAsColor));
        }
        if (!string.IsNullOrEmpty(Opacity)) {
          genericDict.AddData("/CA", Opacity);
        }
        return true;
      }
      return false;
    }
  }
  public abstract class XfdfShapeBase : XfdfColoredBase {
    public string Dashes { get; set; }
    public string Fringe { get; set; }
    public string Interiorcolor { get; set; }

    public double[] FringeAsDoubles => Fringe.ToDoubleArray();
    public double[] DashesAsDoubles => Dashes.ToDoubleArray();
    public AlnevanPdfColor InteriorcolorAsColor => Interiorcolor.ToColor();

    /// <summary>
    /// Shapes supply their own /Rect (see ExportToFdf below), so the base must not write one first.
    /// </summary>
    protected override bool OverridesRect => true;

    /// <summary>
    /// Runs after the colored and base entries, border included. /Rect is written with the two y
    /// values swapped: rect "10,20,110,220" becomes PdfRectangle(10,220,110,20). /RD takes the four
    /// fringe numbers in their given order. Both need at least four numbers in the string.
    /// </summary>
    public override bool ExportToFdf(alnevan.galnelio.pdf.fdf.pdfGeneration.PdfDocument document, alnevan.galnelio.pdf.fdf.FdfObjectWrapper objectWrapper) {

      if (base.ExportToFdf(document, objectWrapper)) {
        var genericDict = objectWrapper.Dictionary;
        if (!string.IsNullOrEmpty(Fringe)) {
          var fringeArray = Fringe.ToDoubleArray();
          genericDict.AddRectangle("/RD", new PdfRectangle(fringeArray[0], fringeArray[1], fringeArray[2], fringeArray[3]));
        }

        if (!string.IsNullOrEmpty(Rect)) {
          var rectArray = Rect.ToDoubleArray();
          genericDict.AddRectangle("/Rect", new PdfRectangle(rectArray[0], rectArray[3], rectArray[2], rectArray[1]));
        }

        if (!string.IsNullOrEmpty(Interiorcolor)) {
          genericDict.Add("/IC", XfdfToFdfWriter.ColorFromAlnevanColor(InteriorcolorAsColor));
        }
        return true;
      }
      return false;
    }


    /// <summary>
    /// Same layout as the base border string, plus an optional dash array and a trailing
    /// /Type/Border. Commas in Dashes become spaces, so "3,2" is written as "/D[3 2]".
    /// </summary>
    protected override void fdfBorderInfo(alnevan.galnelio.pdf.fdf.pdfGeneration.PdfDocument document, alnevan.galnelio.pdf.fdf.FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid) {

      if (string.IsNullOrEmpty(width)) {
        width = "0";
      }
      var borderInfo = new System.Text.StringBuilder();
      borderInfo.AppendFormat("<</W {0}/S/{1}", width, FdfEnums.BorderCodeLetter[(int)style]);
      if (!string.IsNullOrEmpty(Dashes)) {
        borderInfo.Append(@"/D");
        borderInfo.Append("[" + this.Dashes.Replace(',', ' ') + "]");
      }
      borderInfo.Append("/Type/Border>>");
      objectWrapper.Dictionary.Add("/BS", borderInfo.ToString());
    }
  }


  /// <summary>
  /// These three fill properties are parsed and written back to XML, but none of the ExportToFdf
  /// methods puts them into the FDF dictionary.
  /// </summary>
  public abstract class XfdfFilledShapeBase : XfdfShapeBase {
    public string Fillopacity { get; set; }
    public string Patterncolor { get; set; }
    public string Patternname { get; set; }
    public double FillopacityAsDouble => Fillopacity.ToDouble();
  }

  /// <summary>
  /// The SubType name is what the base export writes as /Subtype.
  /// </summary>
  public class XfdfCircle : XfdfFilledShapeBase {
    public override alnevan.galnelio.pdf.fdf.FdfEnums.AnnotationSubType SubType => alnevan.galnelio.pdf.fdf.FdfEnums.AnnotationSubType.Circle;
  }

  #endregion XfdfBase types
  #region XfdfLoaders

  public class CircleLoader {
    /// <summary>
    /// Each property comes from the XML key of the same lowercase name, except Interiorcolor, which
    /// reads "interior-color". Contents is neither read nor written by this loader, so it does not
    /// survive a round trip through it.
    /// </summary>
    public XfdfCircle CreateFromXml(XElement circleXml) {
      var circle = new XfdfCircle {
        Color = circleXml.GetString("color"),
        Creationdate = circleXml.GetString("creationdate"),
        Dashes = circleXml.GetString("dashes"),
        Date = circleXml.GetString("date"),
        Fillopacity = circleXml.GetString("fillopacity"),
        Flags = circleXml.GetString("flags"),
        Fringe = circleXml.GetString("fringe"),
        Interiorcolor = circleXml.GetString("interior-color"),
        Name = circleXml.GetString("name"),
        Opacity = circleXml.GetString("opacity"),
        Page = circleXml.GetInt("page"),
        Patterncolor = circleXml.GetString("patterncolor"),
        Patternname = circleXml.GetString("patternname"),
        Rect = circleXml.GetString("rect"),
        Rotation = circleXml.GetString("rotation"),
        Style = circleXml.GetString("style"),
        Subject = circleXml.GetString("subject"),
        Title = circleXml.GetString("title"),
        Width = circleXml.GetString("width")
      };
      return circle;
    }

    /// <summary>
    /// Writes the same keys CreateFromXml reads, so the listed fields survive a read–write cycle.
    /// Page alone goes through EnsureSetValue.
    /// </summary>
    public XElement CreateXml(XfdfCircle circle) {
      var retval = new XElement(XfdfBase.XfdfNamespace + "circle");
      retval.SetValue("color", circle.Color);
      retval.SetValue("creationdate", circle.Creationdate);
      retval.SetValue("dashes", circle.Dashes);
      retval.SetValue("date", circle.Date);
      retval.SetValue("fillopacity", circle.Fillopacity);
      retval.SetValue("flags", circle.Flags);
      retval.SetValue("fringe", circle.Fringe);
      retval.SetValue("interior-color", circle.Interiorcolor);
      retval.SetValue("name", circle.Name);
      retval.SetValue("opacity", circle.Opacity);
      retval.EnsureSetValue("page", circle.Page);
      retval.SetValue("patterncolor", circle.Patterncolor);
      retval.SetValue("patternname", circle.Patternname);
      retval.SetValue("rect", circle.Rect);
      retval.SetValue("rotation", circle.Rotation);
      retval.SetValue("style", circle.Style);
      retval.SetValue("subject", circle.Subject);
      retval.SetValue("title", circle.Title);
      retval.SetValue("width", circle.Width);

      return retval;
    }
  }
  #endregion XfdfLoaders
}
