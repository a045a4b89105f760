using System;
using System.Globalization;
using System.Xml.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.arrows;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    /// <summary>
    /// Represents a line annotation such as a highlight or simple line as defined by the Xfdf line element.
    /// </summary>
    public class LineAnnotation : Annotation
    {
        /// <summary>
        /// Intent value that marks a dimension line; only this intent reads and writes the leader
        /// and contents values.
        /// </summary>
        public const string LineDimension = "LineDimension";

        /// <summary>
        /// The start point in unrotated Xfdf space.
        /// </summary>
        public AlnevanPoint XfdfStart { get; set; }

        /// <summary>
        /// The end point in unrotated Xfdf space.
        /// </summary>
        public AlnevanPoint XfdfEnd { get; set; }

        /// <summary>
        /// The start point in content space.
        /// </summary>
        public AlnevanPoint ContentStart { get; set; }

        /// <summary>
        /// The end point in content space.
        /// </summary>
        public AlnevanPoint ContentEnd { get; set; }

        public ArrowTypes HeadArrow { get; set; }
        public ArrowTypes TailArrow { get; set; }
        public string IT { get; set; }
        public double LeaderLength { get; set; }
        public double LeaderExtend { get; set; }
        public string Contents { get; set; }

        /// <summary>
        /// The end points are the source of truth; the canvas rect and content points are always
        /// derived from them.
        /// </summary>
        public LineAnnotation( XfdfLine xfdfLine, PageRotationEngine rotationEngine ) : base( xfdfLine, rotationEngine )
        {
            XfdfStart = xfdfLine.StartPoint;
            XfdfEnd = xfdfLine.EndPoint;

            //We need to flip the y values
            double[] canvasRectDoubles = calculateCanvasRect().ToDoubleArray();
            // Xfdf y grows upward, so each y is subtracted from the page height; on a page 792
            // high, y 100 becomes 692.
            CanvasRect = new AlnevanRect( new AlnevanPoint( canvasRectDoubles[0], PageSize.Height - (canvasRectDoubles[1]) ), new AlnevanPoint( canvasRectDoubles[2], PageSize.Height - (canvasRectDoubles[3]) ) );
            ContentRect = new AlnevanRect( 0, 0, Width, Height );

            ContentStart = XfdfStart.FromXfdfToContentPoint( PageSize, CanvasRect );
            ContentEnd = XfdfEnd.FromXfdfToContentPoint( PageSize, CanvasRect );

            if ( !string.IsNullOrWhiteSpace( xfdfLine.Head ) )
            {
                // Unknown head names fall back to None; a blank head leaves the property at its
                // default.
                HeadArrow = EnumHelper<ArrowTypes>.Parse( xfdfLine.Head, ArrowTypes.None );
            }
            if ( !string.IsNullOrWhiteSpace( xfdfLine.Tail ) )
            {
                TailArrow = EnumHelper<ArrowTypes>.Parse( xfdfLine.Tail, ArrowTypes.None );
            }
            if ( !string.IsNullOrWhiteSpace( xfdfLine.IT ) )
            {
                IT = xfdfLine.IT;
                if ( IT == LineDimension )
                {
                    LeaderLength = xfdfLine.LeaderLengthAsDouble;
                    LeaderExtend = xfdfLine.LeaderExtendAsDouble;
                    Contents = xfdfLine.Contents;
                }
            }

            UpdateRotation( false );
            // Set after the geometry is done so the first border drawn uses the final canvas rect.
            ShowBorder = true;
        }

        public override void UpdateRotation( bool revertFirst = true )
        {
            double[] canvasRectDoubles = calculateCanvasRect().ToDoubleArray();
            // The y flip happens before the rotation, because RotateRect expects canvas
            // coordinates that are not yet rotated.
            AlnevanRect rect = new AlnevanRect( new AlnevanPoint( canvasRectDoubles[0], PageSize.Height - (canvasRectDoubles[1]) ), new AlnevanPoint( canvasRectDoubles[2], PageSize.Height - (canvasRectDoubles[3]) ) );
            CanvasRect = RotationEngine.RotateRect( rect );
            ContentRect = new AlnevanRect( 0, 0, Width, Height );
            ContentStart = RotationEngine.RotateXfdfPointToContentPoint( XfdfStart, CanvasRect );
            ContentEnd = RotationEngine.RotateXfdfPointToContentPoint( XfdfEnd, CanvasRect );
        }

        /// <summary>
        /// Reverts the annotation rotation to 0 degrees. Used in anticipation of changing the degree of rotation of the pdf viewer.
        /// </summary>
        public override void RevertRotation()
        {
            // Only the content points change here; CanvasRect keeps its rotated value until
            // UpdateRotation or RefreshAppearance runs.
            ContentStart = XfdfStart.FromXfdfToContentPoint( PageSize, CanvasRect );
            ContentEnd = XfdfEnd.FromXfdfToContentPoint( PageSize, CanvasRect );
        }

        /// <summary>
        /// Applies a typical screen space vector update to the start point.
        /// </summary>
        public void UpdateXfdfStart( AlnevanVector vector, double ZoomLevel, bool refreshVisual = true )
        {
            // The drag distance is divided by the zoom first, so that 20 screen pixels at zoom 2
            // move the point by 10 page units.
            AlnevanVector zoomUnscaledVector = vector.UnScale( ZoomLevel );
            AlnevanPoint xfdfStart = XfdfStart;

            //Convert to unrotated xfdf space
            AlnevanVector unrotatedVector = RotationEngine.RemovePageRotation( zoomUnscaledVector);

            //Screne space / Cannvas space to xfdf space has a (-1, -1) scale applied.
            XfdfStart = new AlnevanPoint( xfdfStart.X - unrotatedVector.X, xfdfStart.Y + unrotatedVector.Y );

            if ( refreshVisual )
            {
                // Callers that apply many drags can pass false and refresh once at the end.
                RefreshAppearance();
            }
        }

        /// <summary>
        /// Applies a typical screen space vector update to the end point.
        /// </summary>
        public void UpdateXfdfEnd( AlnevanVector vector, double ZoomLevel, bool refreshVisual = true )
        {
            AlnevanVector zoomUnscaledVector = vector.UnScale( ZoomLevel );
            AlnevanPoint xfdfEnd = XfdfEnd;

            //Convert to unrotated xfdf space
            AlnevanVector unrotatedVector = RotationEngine.RemovePageRotation( zoomUnscaledVector );

            //Screne space / Cannvas space to xfdf space has a (-1, -1) scale applied.
            XfdfEnd = new AlnevanPoint( xfdfEnd.X - unrotatedVector.X, xfdfEnd.Y + unrotatedVector.Y );

            if ( refreshVisual )
            {
                RefreshAppearance();
            }
        }

        /// <summary>
        /// Performance optimizer. CanVasRect doesn't need to be updated per mouse move and after page rotation can be computed once
        /// </summary>
        public override void RefreshAppearance()
        {
            double[] canvasRectDoubles = calculateCanvasRect().ToDoubleArray();
            CanvasRect = new AlnevanRect( new AlnevanPoint( canvasRectDoubles[0], PageSize.Height - (canvasRectDoubles[1]) ), new AlnevanPoint( canvasRectDoubles[2], PageSize.Height - (canvasRectDoubles[3]) ) );
            CanvasRect = RotationEngine.RotateRect( CanvasRect );
            ContentRect = new AlnevanRect( 0, 0, Width, Height );
            ContentStart = RotationEngine.RotateXfdfPointToContentPoint( XfdfStart, CanvasRect );
            ContentEnd = RotationEngine.RotateXfdfPointToContentPoint( XfdfEnd, CanvasRect );

            // Content points have to be current before the base redraw, which reads them.
            base.RefreshAppearance();
        }

        public override XElement GenerateXElement( int pageNumber )
        {
            // The written rect is built from the unrotated end points, not from the rotated
            // CanvasRect.
            var rect = calculateCanvasRect();
            //Update the Xfdf points
            AlnevanPoint updatedStart = RotationEngine.ConvertContentPointToUnrotatedXfdfPoint( ContentStart, CanvasRect );
            AlnevanPoint updatedEnd = RotationEngine.ConvertContentPointToUnrotatedXfdfPoint( ContentEnd, CanvasRect );
            XNamespace ns = "http://ns.adobe.com/xfdf/";
            XElement el = new XElement( ns + "line"
                , new XAttribute( "page", pageNumber - 1 ) //page numbers need to be zero based.
                , new XAttribute( "start", $"{updatedStart.X.ToXfdfPointValueString()},{updatedStart.Y.ToXfdfPointValueString()}" )
                , new XAttribute( "end", $"{updatedEnd.X.ToXfdfPointValueString()},{updatedEnd.Y.ToXfdfPointValueString()}" )
                , new XAttribute( "flags", Flags )
                , new XAttribute( "color", Color.ColorToHexString() )
                , new XAttribute( "creationdate", CreationDate )
                , new XAttribute( "date", DateTime.Now.GetXfDfDateTimeString() )
                , new XAttribute( "width", LineWidth )
                , new XAttribute( "style", Style )
                , new XAttribute( "opacity", Opacity )
                , new XAttribute( "rect", rect.ToXfdfRectString() )
                , new XAttribute( "name", Name )
            );
            // Subject, head and tail are written only when at least one end has an arrow, so a
            // plain line gets no subject attribute.
            if ( HeadArrow != ArrowTypes.None || TailArrow != ArrowTypes.None )
            {
                el.Add( new XAttribute( "subject", ( HeadArrow == ArrowTypes.None && TailArrow == ArrowTypes.None ) ? "Line" : "Arrow" ) );
                if ( HeadArrow != ArrowTypes.None )
                {
                    el.Add( new XAttribute( "head", HeadArrow.ToString() ) );
                }
                if ( TailArrow != ArrowTypes.None )
                {
                    el.Add( new XAttribute( "tail", TailArrow.ToString() ) );
                }
            }
            if ( !string.IsNullOrEmpty( IT ) )
            {
                el.Add( new XAttribute( "IT", IT ) );
                if ( IT == LineDimension )
                {
                    // These use the invariant culture's ToString, unlike the point values, which go
                    // through ToXfdfPointValueString.
                    el.Add( new XAttribute( "leaderLength", LeaderLength.ToString( CultureInfo.InvariantCulture ) ) );
                    el.Add( new XAttribute( "leaderExtend", LeaderExtend.ToString( CultureInfo.InvariantCulture ) ) );
                    el.Add( new XAttribute( "contents", Contents ) );
                }
            }
            if ( Rotation != 0 )
                el.Add( new XAttribute( "rotation", Rotation ) );
            return el;
        }


        //We do not need to flip the y coordinate when using rect Points
        private AlnevanRect calculateCanvasRect()
        {
            double top = Math.Min( XfdfStart.Y, XfdfEnd.Y );
            double left = Math.Min( XfdfStart.X, XfdfEnd.X );
            double width = Math.Abs( XfdfStart.X - XfdfEnd.X );
            double height = Math.Abs( XfdfStart.Y - XfdfEnd.Y );
            // A nearly horizontal or vertical line would give a box under 10 units thick, so it is
            // padded by 5 on each side; a width of 0 becomes 10 starting 5 to the left.
            if ( width < 10 )
            {
                left -= 5;
                width += 10;
            }
            if ( height < 10 )
            {
                top -= 5;
                height += 10;
            }

            return new AlnevanRect( left, top, width, height );
        }
    }
}
