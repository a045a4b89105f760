/*
 * Represents a stamp annotation and writes it into an FDF object. When ImageData is set,
 * ExportToFdf builds the whole annotation itself: a Square-subtype dictionary whose normal
 * appearance is a Form XObject that draws an embedded bitmap, plus a soft mask object when the
 * bitmap has transparency. Without ImageData it hands everything to the base export. The
 * fdfBorderInfo override gives image stamps a zero-width border and passes other stamps to the
 * base.
 */
using System;
using System.IO;
using System.Text;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;

namespace alnevan.galnelio.pdf.xelement

{
    public class XfdfStamp : XfdfColoredBase
    {

        public override FdfEnums.AnnotationSubType SubType
        {
            get { return FdfEnums.AnnotationSubType.Stamp; }
        }


        public string Icon { get; set; }
        public string Setopacityfromstampfile { get; set; }
        public string Stamppagerotationapplied { get; set; }
        public string Appearance { get; set; }
        public string ImageData { get; set; }
        public bool IsDraft { get; set; }

        public override bool ExportToFdf(PdfDocument document, FdfObjectWrapper objectWrapper)
        {
            if (!string.IsNullOrEmpty(ImageData))
            {
                var dict = objectWrapper.Dictionary;
                dict.AddName("/Type", "Annot");
                // Image stamps are written with subtype Square and /IT SquareImage instead of
                // Stamp.
                dict.AddName("/Subtype", FdfEnums.AnnotationSubType.Square.ToString());
                dict.AddInteger("/Page", Page);

                PdfRectangle drawRect = null;
                if (!string.IsNullOrEmpty(Rect))
                {
                    // Rect needs at least four numbers, used in order. Without a Rect, drawRect
                    // stays null, and the appearance XObject then gets no BBox, Matrix or stream.
                    var rectCoords = Rect.ToDoubleArray();
                    drawRect = new PdfRectangle(rectCoords[0], rectCoords[1], rectCoords[2], rectCoords[3]);
                    dict.AddRectangle("/Rect", drawRect);
                }
                dict.AddData("/F", ((int)FdfEnums.AnnotationFlags.Print).ToString());  
                if (!string.IsNullOrEmpty(Creationdate)) dict.AddPdfString("/CreationDate", Creationdate);
                if (!string.IsNullOrEmpty(Date)) dict.AddPdfString("/M", Date);
                if (!string.IsNullOrEmpty(Name)) dict.AddPdfString("/NM", Name);

                if (!string.IsNullOrEmpty(Subject)) dict.AddPdfString("/Subj", Subject);
                if (!string.IsNullOrEmpty(Title)) dict.AddPdfString("/T", Title);
                var rotation = 0;

                // /Rotate gets the raw text, but the local value is reduced mod 360, so "450"
                // writes 450 and turns the bitmap as 90. A non-numeric Rotation is not written and
                // leaves rotation at 0.
                if (!string.IsNullOrEmpty(Rotation) && int.TryParse(Rotation, out rotation))
                {
                    dict.AddData("/Rotate", Rotation);
                    rotation = rotation % 360;
                }

                dict.AddName("/IT", "SquareImage");
                // Color is overwritten with white, so the /C check below always passes and the
                // appearance stroke colour is white; the change stays on the object after export.
                Color = "#FFFFFF"; //white
                if (!string.IsNullOrEmpty(Color)) dict.Add("/C", XfdfToFdfWriter.ColorFromAlnevanColor(ColorAsColor));
                if (!string.IsNullOrEmpty(Opacity)) dict.AddData("/CA", Opacity);
                if (!string.IsNullOrEmpty(Contents)) dict.AddPdfString("/Contents", Contents);

               
                fdfBorderInfo(document, objectWrapper, Width, FdfEnums.BorderStyle.Solid);


                
                // Only the text after the first comma is decoded, so ImageData must hold a prefix,
                // a comma and Base64 data; without a comma the index 1 lookup throws.
                using (var imageStream = new MemoryStream(Convert.FromBase64String(ImageData.Split(',')[1])))

                    {
                    var bmp = new System.Drawing.Bitmap(imageStream);
                    // The bitmap turns the other way from the page rotation: 90 uses Rotate270 and
                    // 270 uses Rotate90. Any other value, including -90, leaves it as is.
                    switch (rotation)
                    {
                        case 90:
                            bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                            break;
                        case 270:
                            bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                            break;
                        case 180:
                            bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                            break;
                    }

                    var image = new PdfImage(document);
                    image.DisposeImage = false;
                    image.DisposePicture = true;

                    image.LoadImage(bmp);
                    var hasTransparency = image.HasTransparency;
                    var imageObject = objectWrapper.AddAssociatedObject(image, false);
                    imageObject.Dictionary.AddInteger("/Length", image.ObjectValueArray.Length);
                    imageObject.StreamBytes = image.ObjectValueArray;
                    dict.AddRefNo("/Image", imageObject.ProposedIndex);

                    var xobject = objectWrapper.AddAssociatedObject(new PdfObject(0, document, ObjectType.Dictionary, "/XObject"), false);
                    xobject.Dictionary.AddName("/Type", "XObject");
                    xobject.Dictionary.AddName("/Subtype", "Form");
                    xobject.Dictionary.AddInteger("/FormType", 1);
                    if (drawRect != null)
                    {
                        xobject.Dictionary.AddRectangle("/BBox", drawRect);
                        // The matrix moves the BBox's left and bottom to the origin; Rect
                        // 100,200,300,400 gives a translation of -100,-200.
                        xobject.Dictionary.AddDoubleArray("/Matrix", new double[] { 1, 0, 0, 1, -drawRect.Left, -drawRect.Bottom }, 1);
                        var sb = new StringBuilder();
                        if (!string.IsNullOrEmpty(Color))
                        {
                            var drawingColor = System.Drawing.Color.FromArgb(ColorAsColor.R, ColorAsColor.G, ColorAsColor.B);
                            sb.Append(XfdfToFdfWriter.ColorToString(drawingColor, ColorToStr.Stroking, false) + " ");
                        }

                        sb.AppendLine("q ");

                        // cm scales the unit image square to the rect's width and height and
                        // places it via ToPt. Do paints the image between q and Q, so the graphics
                        // state is restored.
                        sb.AppendLine(string.Format("{0} 0 0 {1} {2} {3} cm ", objectWrapper.Object.ToPt(drawRect.Width, false), objectWrapper.Object.ToPt(drawRect.Height, true), objectWrapper.Object.ToPt(drawRect.Left, false), objectWrapper.Object.ToPt(drawRect.Top, false)));
                        sb.AppendLine("/Image Do ");

                        sb.AppendLine("Q ");
                        xobject.Dictionary.AddInteger("/Length", sb.Length);
                        xobject.StreamValue = sb.ToString();



                    }
                    // The resources bind the name Image to the image object so "/Image Do"
                    // resolves, and /AP /N makes this XObject the normal appearance.
                    xobject.Dictionary.Add("/Resources", string.Format("<</ProcSet[/PDF]/XObject<</Image {0} 0 R>>>>", imageObject.ProposedIndex));
                    dict.Add("/AP", string.Format("<</N {0} 0 R>>", xobject.ProposedIndex));

                    // The mask reloads the same bitmap with SaveAs TransparencyMask and is linked
                    // to the image object through /SMask.
                    if (hasTransparency)
                    {
                        image = new PdfImage(document);
                        image.DisposeImage = true;
                        image.DisposePicture = true;
                        image.SaveAs = SaveImageAs.TransparencyMask;
                        image.LoadImage(bmp);
                        var maskObject = objectWrapper.AddAssociatedObject(image, false);
                        maskObject.Dictionary.AddInteger("/Length", image.ObjectValueArray.Length);
                        maskObject.StreamBytes = image.ObjectValueArray;
                        imageObject.Dictionary.AddRefNo("/SMask", maskObject.ProposedIndex);

                    }
                }

                return true;
            }

            if (base.ExportToFdf(document, objectWrapper))
            {
                return true;
            }

            return false;
        }

        protected override void fdfBorderInfo(PdfDocument document, FdfObjectWrapper objectWrapper, string width, FdfEnums.BorderStyle style = FdfEnums.BorderStyle.Solid)
        {


            // Any non-null ImageData, even an empty one, gets the fixed zero-width border
            // dictionary instead of the base border.
            if (ImageData != null)
            {
                objectWrapper.Dictionary.Add("/BS", "<</W 0/S/S/Type/Border>>");
                return;
            }
            base.fdfBorderInfo(document, objectWrapper, width, style);
        }
    }
}
