/*
 * Chooses the concrete Annotation subclass for an XFDF record from the record's runtime type,
 * passing the shared rotation engine through. A polygon whose style is exactly "cloudy" becomes a
 * cloud polygon, and any other style becomes a plain polygon. Cases are tried in order, so if one
 * listed record type derived from another, the earlier case would win. A record of any other type
 * throws ArgumentException. A null record matches no case, and the GetType call in the throw then
 * raises NullReferenceException.
 */
using System;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public static class AnnotationFactory
    {
        public static Annotation Create(XfdfBase annotation, PageRotationEngine rotationEngine)
        {
            switch (annotation)
            {
                case XfdfCircle xfdfCircle:
                    return new CircleAnnotation(xfdfCircle, rotationEngine);
                case XfdfSquare xfdfSquare:
                    return new SquareAnnotation(xfdfSquare, rotationEngine);
                case XfdfPolygon xfdfPolygon:
                    return xfdfPolygon.Style == "cloudy" ? (Annotation) new PolygonCloudAnnotation(xfdfPolygon, rotationEngine) : new PolygonAnnotation(xfdfPolygon, rotationEngine);
                case XfdfLine xfdfLine:
                    return new LineAnnotation(xfdfLine, rotationEngine);
                case XfdfInk xfdfInk:
                    return new InkAnnotation(xfdfInk, rotationEngine);
                case XfdfStamp xfdfStamp:
                    return new StampAnnotation(xfdfStamp, rotationEngine);
                case XfdfHighlight xfdfHighlight:
                    return new HighlightAnnotation(xfdfHighlight, rotationEngine);
                case XfdfStrikeout strikeout:
                    return new StrikeoutAnnotation(strikeout, rotationEngine);
                case XfdfSquiggly squiggly:
                    return new SquigglyAnnotation(squiggly, rotationEngine);
                case XfdfUnderline underline:
                    return new UnderlineAnnotation(underline, rotationEngine);
                case XfdfFreetext freeText:
                    return new FreeTextAnnotation(freeText, rotationEngine);
                case XfdfText text:
                    return new TextAnnotation(text, rotationEngine);
                case XfdfLink link:
                    return new LinkAnnotation(link, rotationEngine);
            }

            throw new ArgumentException($"Unsupported Annotation Type '{annotation.GetType()}'");
        }
    }
}
