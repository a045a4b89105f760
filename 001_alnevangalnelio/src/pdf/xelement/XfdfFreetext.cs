/*
 * Models an XFDF free-text note, converts it between its XML element and an FDF annotation
 * dictionary, and splits multi-line text into stacked notes. FreetextLoader maps XML attributes
 * and XFDF-namespace child elements onto the properties, and writes them back under the same
 * names. ExportToFdf first rewrites Contents. When the note has several lines and DefaultStyle
 * gives a font size, it reloads a copy of the note from Source for each extra line, places that
 * copy past the lines before it, and hands it to the wrapper as a generated annotation. Only then
 * does the base export run, and the free-text entries are added after it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
   public class XfdfFreetext : XfdfFilledShapeBase
   {
      public override FdfEnums.AnnotationSubType SubType
      {
         get { return FdfEnums.AnnotationSubType.FreeText; }
      }

      public string Callout { get; set; }

      public string Head { get; set; }

      public string IT { get; set; }

      public string Leic { get; set; }

      public string ContentsRichText { get; set; }

      public string DefaultStyle { get; set; }

      public string DefaultAppearance { get; set; }

      public string TextColor { get; set; }

      /// <summary>
      /// Returns the base export's result, and the free-text entries are added only when that
      /// export succeeds. Splitting runs before the base export, so generated line notes are
      /// already registered with the wrapper even if the base export then declines.
      /// </summary>
      public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
      {
         //마크업 내용이 있고 마크업 폰트 정보도 있음.  
         if (!string.IsNullOrEmpty(Contents) && Source != null && Helper != null)
         {
            // Splits on CRLF, CR and LF and keeps empty lines, so "a\r\n\r\nb" gives three
            // entries: "a", "" and "b".
            string[] contentsStrs = Contents.Split(new[] {"\r\n", "\r", "\n"}, System.StringSplitOptions.None);
            if (contentsStrs.Length > 1)
            { 
               //rect 의 변형된 마진 정보를 구함
               double left = string.IsNullOrEmpty(Fringe) ? 0 : FringeAsDoubles[0];
               double top = string.IsNullOrEmpty(Fringe) ? 0 : FringeAsDoubles[1];
               double right = string.IsNullOrEmpty(Fringe) ? 0 : FringeAsDoubles[2];
               double bottom = string.IsNullOrEmpty(Fringe) ? 0 : FringeAsDoubles[3];

               Rect.ToDoubleArray();
               // Insets the rect by the fringe. For example, Left 100, Right 300, Width 200 and
               // fringe values 10, 5, 10, 5 give currentLeft 110, currentRight 290 and accumLeft
               // 180.
               double currentLeft = XfdfRect.Left + left;
               double currentTop = XfdfRect.Top + top;
               double currentRight = XfdfRect.Right - right;
               double currentBottom = XfdfRect.Bottom - bottom;

               double accumLeft = XfdfRect.Width - left - right;
               double accumTop = XfdfRect.Height - top - bottom;
               int rotate = 0;
               // A missing or unparsable rotation leaves rotate at 0, because TryParse writes 0 on
               // failure. A value such as -90 stays -90 after the remainder and takes the
               // unrotated case below.
               int.TryParse(Rotation, out rotate);
               rotate = rotate%360;
               // For 90 and 270 the inner width and height trade places, so accumLeft, later used
               // as the wrapping width, holds the rect's inner height for those turns.
               if (rotate == 90 || rotate == 270)
               {
                  double swap = accumLeft;
                  accumLeft = accumTop;
                  accumTop = swap;
               }
               // From here this note keeps only the first line; the other lines reach the output
               // only through generated notes.
               Contents = contentsStrs[0];
               // A trailing backslash is doubled, so text ending in one backslash ends in two.
               if (Contents.EndsWith("\\")) 
               { 
                  Contents += "\\";
               }

               string defaultFontSize = null;
               // Reads the point size from the "font" entry of the style string; for example,
               // "font:Arial 12pt" gives "12". When several font entries exist, the last one wins.
               // A note without a default style has no font size.
               foreach (var oneDS in (DefaultStyle ?? string.Empty).Split(';'))
               {
                  var keyValue = oneDS.Split(':');
                  if (keyValue.Length == 2 && keyValue[0].ToLower() == "font")
                  {
                     defaultFontSize = keyValue[1].Split(' ').FirstOrDefault(st => st.Contains("pt"))?.Replace("pt", string.Empty);
                  }
               }

               float fontSize;
               // Without a parsable font size no generated notes are made, and because Contents is
               // already cut to the first line, the later lines are not exported.
               if (!string.IsNullOrEmpty(defaultFontSize) && float.TryParse(defaultFontSize, out fontSize))
               {
                  // delta is four times the parsed border Width, or 0 when Width is missing or not
                  // a number. For Width "1", delta is 4, so the first line wraps at accumLeft − 8
                  // and each later line wraps at accumLeft − 4, shifted in by 2.
                  double delta = 0;
                  double.TryParse(Width, out delta);
                  delta = delta*4;
                  // totalHeight starts as the first line's wrapped height and grows by each
                  // generated line's height, so it gives the offset of the next line from the
                  // inner edge.
                  float totalHeight = Helper.CalculateTextHeight(Contents, fontSize, (float)(accumLeft - delta * 2));
                  for (int i = 1; i < contentsStrs.Length; i++)
                  {
                     string oneContent = contentsStrs[i];
                     if (oneContent.EndsWith("\\"))
                     {
                        oneContent += "\\";
                     }
                     // Each extra line starts from a fresh load of the source XML, so it keeps
                     // color, page, rotation, style and similar attributes. Callout, dashes, line
                     // ending, intent, fringe and border width are then cleared.
                     XfdfFreetext oneFreetext = new FreetextLoader().CreateFromXml(Source);

                     oneFreetext.Contents = oneContent;
                     oneFreetext.Callout = null;
                     oneFreetext.Dashes = null;
                     oneFreetext.Head = null;
                     oneFreetext.IT = null;
                     oneFreetext.Fringe = null;
                     oneFreetext.Width = null;
                     // Measured at the same width, accumLeft − delta, that the generated rect is
                     // given.
                     float contentHeight = Helper.CalculateTextHeight(contentsStrs[i], fontSize, (float)(accumLeft - delta));                     
                     AlnevanRect newRect;
                     switch (rotate)
                     {
                        case 90:
                           newRect = new AlnevanRect(currentLeft + totalHeight, currentTop + delta/2, contentHeight,
                                                   accumLeft - delta);
                           break;
                        case 180:
                           newRect = new AlnevanRect(currentLeft + delta / 2, currentTop + totalHeight, accumLeft - delta, contentHeight);
                           break;
                        case 270:
                           newRect = new AlnevanRect(currentRight - (totalHeight + contentHeight), currentTop + delta / 2, contentHeight,
                                                   accumLeft - delta);
                           break;
                        default:
                           newRect = new AlnevanRect(currentLeft + delta / 2, currentBottom - (totalHeight + contentHeight), accumLeft - delta, contentHeight);
                           break;
                     }
                     oneFreetext.Rect = newRect.ToXfdfRectString();
                     // Notes are registered in loop order, so they follow the order of the lines
                     // in the text.
                     objectWrapper.AddGeneratedAnnotation(oneFreetext);
                     totalHeight += contentHeight;
                  }

               }
            }
            else if (Contents.EndsWith("\\"))
            {
               Contents += "\\";
            }
         }
         
         if (base.ExportToFdf(document, objectWrapper))
         {
            PdfDictionary dict = objectWrapper.Dictionary;
            if (!string.IsNullOrEmpty(TextColor))
            {
               AlnevanPdfColor textColor = TextColor.ToColor();
               dict.Add("/TextColor", XfdfToFdfWriter.ColorFromAlnevanColor(textColor));
            }
            // Head is written as a single /LE name, unlike the two-name array the line annotation
            // writes.
            if (!string.IsNullOrEmpty(Head))
            {
               objectWrapper.Dictionary.AddName("/LE", Head);
            }
            // /Q is fixed at 0, and /IT falls back to the name FreeText when the note has no
            // intent.
            objectWrapper.Dictionary.AddInteger("/Q", 0);
            objectWrapper.Dictionary.AddName("/IT", string.IsNullOrEmpty(IT) ? "FreeText" : IT);

            if (!string.IsNullOrEmpty(DefaultStyle))
            {
               objectWrapper.Dictionary.AddPdfString("/DS", DefaultStyle);
            }
            if (!string.IsNullOrEmpty(DefaultAppearance))
            {
               objectWrapper.Dictionary.AddPdfString("/DA", DefaultAppearance);
            }

            // Callout vertices are flattened into x, y pairs, so points (10,20) and (30,40) give
            // /CL values 10, 20, 30, 40.
            if (!string.IsNullOrEmpty(Callout))
            {
               List<AlnevanPoint> points = Callout.FromCommaSeparatedVerticesToPoints();
               objectWrapper.Dictionary.AddDoubleArray("/CL", points.SelectMany(p => new[] { p.X, p.Y }));
            }
            return true;
         }
         return false;
      }
   }

   public class FreetextLoader
   {
      /// <summary>
      /// Attributes come from GetString, page from GetInt, and the four text and style strings from
      /// child elements in the XFDF namespace.
      /// </summary>
      public XfdfFreetext CreateFromXml(XElement freetextXml)
      {
         XfdfFreetext freetext = new XfdfFreetext
                {
            Callout = freetextXml.GetString("callout"),
             Color = freetextXml.GetString("color"),
             TextColor = freetextXml.GetString("TextColor"),
             Creationdate = freetextXml.GetString("creationdate"),
             Dashes =  freetextXml.GetString("dashes"),
             Date = freetextXml.GetString("date"),
             Fillopacity = freetextXml.GetString("fillopacity"),
             Interiorcolor = freetextXml.GetString("interior-color"),
             Flags = freetextXml.GetString("flags"),
             Fringe = freetextXml.GetString("fringe"),
             Head = freetextXml.GetString("head"),
             IT =  freetextXml.GetString("IT"),
             Leic = freetextXml.GetString("leic"),
             Name = freetextXml.GetString("name"),
             Opacity = freetextXml.GetString("opacity"),
             Page = freetextXml.GetInt("page"),
             Rect = freetextXml.GetString("rect"),
             Rotation = freetextXml.GetString("rotation"),
             Style = freetextXml.GetString("style"),
             Subject = freetextXml.GetString("subject"),
             Title = freetextXml.GetString("title"),
             Width =  freetextXml.GetString("width"),
             Contents = freetextXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "contents"),
             ContentsRichText = freetextXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "contents-richtext"),
             DefaultAppearance = freetextXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "defaultappearance"),
             DefaultStyle = freetextXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "defaultstyle")
         };
         return freetext;
      }

      /// <summary>
      /// Writes attributes under the same names CreateFromXml reads, including the capitalised
      /// TextColor and IT, so a loaded note writes back under matching names. Page goes through
      /// EnsureSetValue; the other attributes go through SetValue.
      /// </summary>
      public XElement CreateXml(XfdfFreetext freetext)
      {
         XElement ele = new XElement(XfdfBase.XfdfNamespace + "freetext");
         ele.SetValue("callout", freetext.Callout);
         ele.SetValue("color", freetext.Color);
         ele.SetValue("TextColor", freetext.TextColor);
         ele.SetValue("creationdate", freetext.Creationdate);
	      ele.SetValue("dashes", freetext.Dashes);
         ele.SetValue("date", freetext.Date);
         ele.SetValue("fillopacity", freetext.Fillopacity);
         ele.SetValue("interior-color", freetext.Interiorcolor);
         ele.SetValue("flags", freetext.Flags);
         ele.SetValue("fringe", freetext.Fringe);
         ele.SetValue("head", freetext.Head);
         ele.SetValue("IT", freetext.IT);
         ele.SetValue("leic", freetext.Leic);	
         ele.SetValue("name", freetext.Name);
         ele.SetValue("opacity", freetext.Opacity);
         ele.EnsureSetValue("page", freetext.Page);
         ele.SetValue("rect", freetext.Rect);
         ele.SetValue("rotation", freetext.Rotation);
         ele.SetValue("style", freetext.Style);
         ele.SetValue("subject", freetext.Subject);
         ele.SetValue("title", freetext.Title);
         ele.SetValue("width", freetext.Width);

         // A child element is created only for a non-empty value. Rich text is written with the
         // raw-content setter, while the other three use the inner-content setter.
         if (!string.IsNullOrEmpty(freetext.Contents))
         {
            ele.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "contents", freetext.Contents);
         }
         if (!string.IsNullOrEmpty(freetext.ContentsRichText))
         {
            ele.SetChildElementRawContent(XfdfBase.XfdfNamespace + "contents-richtext", freetext.ContentsRichText);
         }
         if (!string.IsNullOrEmpty(freetext.DefaultAppearance))
         {
            ele.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "defaultappearance", freetext.DefaultAppearance);
         }
         if (!string.IsNullOrEmpty(freetext.DefaultStyle))
         {
            ele.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "defaultstyle", freetext.DefaultStyle);
         }

         return ele;
      }
   }
}
