/*
 * Models a clickable link area over a page. The constructor sets a transparent stroke and fill at
 * half opacity with no border, and the IsLinkVisible setter swaps both colors between DodgerBlue
 * and transparent. Export removes the page rotation from the canvas rect, converts it to Xfdf
 * space and writes it into a link element that carries no color attributes.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public class LinkAnnotation : Annotation
    {
        private bool _isLinkVisible;

        /// <summary>
        /// Uses as, so it is null when the base element is not an XfdfLink.
        /// </summary>
        public XfdfLink Link { get => XfdfBase as XfdfLink; }

        public bool IsLinkVisible
        {
            get
            {
                return _isLinkVisible;
            }

            set
            {
                _isLinkVisible = value;
                // Recolors on every set, even when the value is unchanged.
                onSetColor( _isLinkVisible );
            }
        }

        public LinkAnnotation ( XfdfLink xfdfLink, PageRotationEngine rotationEngine ) : base( xfdfLink, rotationEngine )
        {       
            ShowBorder = false;
            Color = AlnevanPdfColors.Transparent;
            Opacity = 0.5;
            FillColor = AlnevanPdfColors.Transparent;
            FillOpacity = 0.5;
            Fringe = new double[4];
            LineWidth = 1;
            Style = "solid";
        }

        public override XElement GenerateXElement( int pageNumber )
        {
            XNamespace ns = "http://ns.adobe.com/xfdf/";
            // Rotation is removed first, so the stored rect is in unrotated page space;
            // GetUnRotatedCanvasRect repeats this step.
            AlnevanRect updateRect = RotationEngine.UnRotateRect( CanvasRect ).ToXfdfRect( PageSize );
            var el = new XElement( ns + "link"
                , new XAttribute( "style", Style )
                , new XAttribute( "creationdate", CreationDate )
                , new XAttribute( "date", Date )
                , new XAttribute( "flags", Flags )
                , new XAttribute( "name", Name )
                , new XAttribute( "page", pageNumber - 1 )
                , new XAttribute( "rect", updateRect.ToDoubleArrayString() )
                );
            if ( Rotation != 0 )
                el.Add( new XAttribute( "rotation", Rotation ) );
            return el;
        }

        public AlnevanRect GetUnRotatedCanvasRect()
        {
            return RotationEngine.UnRotateRect( CanvasRect ).ToXfdfRect( PageSize );
        }

        private void onSetColor( bool isVisible )
        {
            Color = FillColor = isVisible ? AlnevanPdfColors.DodgerBlue : AlnevanPdfColors.Transparent;
        }
    }
}
