using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    /// <summary>
    /// Represents an Ink annotation such as a freehand drawing or highlight as defined by the Xfdf ink element.
    /// </summary>
    public class InkAnnotation : Annotation
    {
        /// <summary>
        /// Get or set the blend mode for the ink annotation.
        /// </summary>
        public string Bm { get; set; }

        /// <summary>
        /// Gets the point collection loaded from the Xfdf document.
        /// </summary>
        /// <remarks>
        /// Xfdf points do not rotate with PDF view rotation.
        /// </remarks>
        public List<AlnevanPoint> XfdfPoints { get; set; } = new List<AlnevanPoint>();

        /// <summary>
        /// Gets the points content space.
        /// </summary>
        /// <remarks>
        /// Content points rotate with the PDF view even if the PDF.js view is set to rotate 0 degrees.
        /// </remarks>
        public List<AlnevanPoint> ContentPoints { get; set; } = new List<AlnevanPoint>();

        /// <summary>
        /// Initializes a new instance of the <see cref="InkAnnotation"/> class from an Xfdf ink fragment.
        /// </summary>
        /// <param name="xfdfInk">The Xfdf ink element.</param>
        /// <param name="rotationEngine">The page rotation conversion engine.</param>
        public InkAnnotation(XfdfInk xfdfInk, PageRotationEngine rotationEngine) : base( xfdfInk, rotationEngine )
        {
            // The gesture string is read as flat x,y pairs, so an odd count of values would
            // overrun on the last pair; an empty gesture leaves XfdfPoints empty.
            double[] vertexValues = xfdfInk.Gesture.FromCoordPairsToDoubleArray();

            // Steps by two so each pass takes one x and its following y; for example values
            // 10,20,30,40 become the points (10,20) and (30,40).
            for ( int i = 0; i < vertexValues.Length; i = i + 2 )
            {
                XfdfPoints.Add( new AlnevanPoint( vertexValues[i], vertexValues[i + 1] ) );
            }

            // Only a "multiply" blend mode, matched ignoring case, is kept; any other value leaves
            // Bm null and the opacity from the base unchanged.
            if ( !string.IsNullOrEmpty( xfdfInk.Bm ) && xfdfInk.Bm.Equals( "multiply", System.StringComparison.InvariantCultureIgnoreCase ) )
            {
                Bm = xfdfInk.Bm;
                // Multiply ink is forced to 0.4 opacity so that it reads as a see-through
                // highlight over the page.
                Opacity = 0.4;
            }

            // Passes false because nothing has been rotated yet when the annotation is first
            // built, so there is nothing to revert.
            UpdateRotation( false );
        }

        public override void UpdateRotation( bool revertFirst = true )
        {
            base.UpdateRotation( revertFirst );
            // Content points are always rebuilt from the stored Xfdf points, so repeated rotations
            // do not build up rounding error.
            ContentPoints = RotationEngine.RotateXfdfPointsToContentPoints( XfdfPoints, CanvasRect );
        }

        public override void RevertRotation()
        {
            base.RevertRotation();
            // Rebuilds the content points without any page rotation, giving the unrotated view
            // from the same Xfdf points.
            ContentPoints = XfdfPoints.FromXfdfToContentPoints( PageSize, CanvasRect );
        }

        public override XElement GenerateXElement( int pageNumber )
        {
            //Note: The Rect las to be the true page rect , not the canvas rect.
            //Note 2: We assume all ink points are in the content space so just convert them to unrotated xdfd space

            XNamespace ns = "http://ns.adobe.com/xfdf/";
            // Content points are the working copy after edits, so they are turned back into
            // unrotated Xfdf points before anything is written.
            XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints( ContentPoints, CanvasRect );
            // The saved rect is the bounding box of the new points, so it follows any move or
            // resize.
            XfdfRect = RotationEngine.CreateRectFromPointsBounds( XfdfPoints );
            // The points are round-tripped into content space here only so that the gesture string
            // below can be written from them.
            List<AlnevanPoint> points = XfdfPoints.FromXfdfToContentPoints( PageSize, CanvasRect );

            var el = new XElement( ns + "ink",
                    new XAttribute( "bm", Bm ?? string.Empty ),
                    new XAttribute( "subject", "Pen" ),
                    new XAttribute( "style", Style ),
                    new XAttribute( "width", LineWidth ),
                    new XAttribute( "color", Color.ColorToHexString() ),
                    new XAttribute( "opacity", Opacity ),
                    new XAttribute( "creationdate", CreationDate ),
                    new XAttribute( "date", Date ),
                    new XAttribute( "flags", Flags ),
                    new XAttribute( "name", Name ),
                    new XAttribute( "page", pageNumber - 1 ),
                    new XAttribute( "rect", XfdfRect.ToDoubleArrayString() ),
                    new XElement( ns + "inklist", new XElement( ns + "gesture", points.FromContentToXfdfVertexString( PageSize, CanvasRect ) ) )
                );

            // The rotation attribute is left out at 0 degrees, the same as an unrotated
            // annotation.
            if ( Rotation != 0 )
                el.Add( new XAttribute( "rotation", Rotation ) );
            return el;
        }

        public override void UpdateRect( AlnevanRect newRect )
        {
            //Account for zoom level here. 

            double scaleX = newRect.Width / Width;
            // A zero current Width or Height makes these factors infinite or NaN, which then
            // spreads to every scaled point.
            double scaleY = newRect.Height / Height;

            // Scales each point about the content origin, so a box of 100 by 50 resized to 200 by
            // 50 doubles every x and keeps every y.
            List<AlnevanPoint> scaledPoints = ContentPoints.Select( p =>
            {
                AlnevanMatrix scaleMatrix = AlnevanMatrix.Identity;
                scaleMatrix.Scale( scaleX, scaleY );
                return scaleMatrix.Transform( p );
            } ).ToList();

            ContentPoints = scaledPoints;
            // CanvasRect has to be set before the conversion below because the Xfdf points are
            // computed relative to it.
            CanvasRect = new AlnevanRect( newRect.X, newRect.Y, newRect.Width, newRect.Height );
            ContentRect = new AlnevanRect( 0, 0, newRect.Width, newRect.Height );

            // Recalculate XFDF points and rect
            XfdfPoints = RotationEngine.ConvertContentPointsToUnrotatedXfdfPoints( ContentPoints, CanvasRect );
            XfdfRect = RotationEngine.CreateRectFromPointsBounds( XfdfPoints );

            // Recalculate CanvasRect to reflect rotation
            AlnevanRect newCanvasRect = RotationEngine.CanvasRectFromXfdfDoubles( XfdfRect.ToDoubleArray() );
            // The rect is rebuilt from the real point bounds and then rotated, so the canvas box
            // matches the rotated page and not the dragged box.
            CanvasRect = RotationEngine.RotateRect( newCanvasRect );
            ContentRect = new AlnevanRect( 0, 0, Width, Height );
            UpdateAnnotation();
        }
    }
}
