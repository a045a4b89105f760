/*
 * Marks a square annotation; apart from SubType, everything comes from XfdfFilledShapeBase.
 */
using alnevan.galnelio.pdf.fdf;

namespace alnevan.galnelio.pdf.xelement
{
    public class XfdfSquare:XfdfFilledShapeBase
    {

        public override FdfEnums.AnnotationSubType SubType
        {
            get { return FdfEnums.AnnotationSubType.Square; }
        }
    }
}
