/*
 * Marks a link annotation; it overrides only SubType, so all other behaviour comes from XfdfBase.
 */
using alnevan.galnelio.pdf.fdf;

namespace alnevan.galnelio.pdf.xelement
{
    public class XfdfLink : XfdfBase
    {
        public override FdfEnums.AnnotationSubType SubType
        {
            get
            {
                return FdfEnums.AnnotationSubType.Link;
            } 
        }
    }
}
