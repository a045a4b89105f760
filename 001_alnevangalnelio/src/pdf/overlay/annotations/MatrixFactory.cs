using System.Linq;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations.rotation;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public static class MatrixFactory
    {
        public static AlnevanMatrix GetMatrixForPageRotation( AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            // Rotate0 and any value not listed return the identity matrix.
            AlnevanMatrix matrix = AlnevanMatrix.Identity;
            
            switch ( pageRotation )
            {
                case AlnevanRotation.Rotate90:
                    // Turning 90 degrees sends x to y and y to -x, so the page is shifted right by
                    // its height to bring it back into positive space; a 600 by 800 page becomes
                    // 800 wide.
                    matrix.Rotate( 90 );
                    matrix.Translate( pageSize.Height, 0 );
                    break;
                case AlnevanRotation.Rotate180:
                    // A half turn negates both axes, so the shift is the full width and height.
                    matrix.Rotate( 180 );
                    matrix.Translate(  pageSize.Width, pageSize.Height );
                    break;
                case AlnevanRotation.Rotate270:
                    // A 270 degree turn makes y negative in x, so the shift goes down by the
                    // width.
                    matrix.Rotate( 270 );
                    matrix.Translate( 0, pageSize.Width );
                    break;
                case AlnevanRotation.Rotate0:
                default:
                    break;
            }

            return matrix;
        }


        public static AlnevanMatrix GetReverseMatrixForAnnotation( AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = AlnevanMatrix.Identity;

            switch ( pageRotation )
            {
                case AlnevanRotation.Rotate90:
                    // The reverse matrices use their own offsets, not the inverse of the ones
                    // above; pick the one that goes with the direction of conversion.
                    matrix.Rotate( -90 );
                    matrix.Translate( 0, pageSize.Height );
                    break;
                case AlnevanRotation.Rotate180:
                    matrix.Rotate( -180 );
                    matrix.Translate( pageSize.Width, pageSize.Height );
                    break;
                case AlnevanRotation.Rotate270:
                    matrix.Rotate( -270 );
                    matrix.Translate( pageSize.Width, 0 );
                    break;
                case AlnevanRotation.Rotate0:
                default:
                    break;
            }

            return matrix;
        }

        /// <summary>
        /// The page matrix will rotate a point around the center of the normal page cordinate system.
        /// To get the inverse matrix that will remove the rotation use the GetReverseMatrixForAnnotation method instead.
        /// </summary>
        public static AlnevanMatrix GetInverseMatrixForPageRotation( AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetMatrixForPageRotation( pageSize, pageRotation );
            // The inverse undoes the page matrix exactly, offsets included, which suits rects and
            // points.
            matrix.Invert();
            return matrix;
        }

        /// <summary>
        /// Get a matrix to convert from xfdf space to the canvas space.
        /// </summary>
        /// <remarks>
        /// Xfdf is the only canvas space in which the y values are upside down
        /// </remarks>
        public static AlnevanMatrix GetMatrixForXfdfToCanvasTransform( AlnevanSize pageSize )
        {
            AlnevanMatrix matrix = AlnevanMatrix.Identity;

            //rotate the points around 180 degrees and translate them based on the page size.
            matrix.RotatePrepend(180 );
            matrix.TranslatePrepend( 0, pageSize.Height * -1 );
            // The scale of -1,1 and the 180 degree rotation cancel in x and flip y, together with
            // the height offset, so y becomes height minus y; on a page 792 high, y 100 becomes
            // 692.
            matrix.ScalePrepend(-1, 1);

            return matrix;
        }

        public static AlnevanMatrix GetInverseMatrixForXfdfToCanvasTransform( AlnevanSize pageSize )
        {
            AlnevanMatrix matrix = GetMatrixForXfdfToCanvasTransform( pageSize );
            matrix.Invert();
            return matrix;
        }

        public static AlnevanMatrix GetMatrixForCanvasToXfdfTransform( AlnevanSize pageSize )
        {
            return GetInverseMatrixForXfdfToCanvasTransform( pageSize );
        }

        /// <summary>
        /// Converts an Xfdf point to a canvas point based on the given page size
        /// </summary>
        public static AlnevanPoint ConvertFromXfdfToCanvas( AlnevanPoint point, AlnevanSize pageSize )
        {
            return GetMatrixForXfdfToCanvasTransform( pageSize ).Transform( point );
        }

        /// <summary>
        /// Converts an array of Xfdf points to a canvas points based on the given page size
        /// </summary>
        public static AlnevanPoint[] ConvertFromXfdfToCanvas( AlnevanPoint[] points, AlnevanSize pageSize )
        {
            // Transforms the array in place, so the caller's array is also changed.
            GetMatrixForXfdfToCanvasTransform( pageSize ).Transform( points );
            return points;
        }

        /// <summary>
        /// Converts a list of Xfdf points to a canvas points based on the given page size
        /// </summary>
        public static System.Collections.Generic.List<AlnevanPoint> ConvertFromXfdfToCanvas( System.Collections.Generic.List<AlnevanPoint> points, AlnevanSize pageSize )
        {
            // The list is copied to an array first, so the list passed in keeps its original
            // values.
            return ConvertFromXfdfToCanvas( points.ToArray(), pageSize ).ToList();
        }

        /// <summary>
        /// Converts a canvas point to an Xfdf point based on the given page size
        /// </summary>
        public static AlnevanPoint ConvertFromCanvasToXfdf( AlnevanPoint point, AlnevanSize pageSize )
        {
            return GetMatrixForCanvasToXfdfTransform( pageSize ).Transform( point );
        }

        /// <summary>
        /// Converts an array of canvas points to Xfdf points based on the given page size
        /// </summary>
        public static AlnevanPoint[] ConvertFromCanvasToXfdf( AlnevanPoint[] points, AlnevanSize pageSize )
        {
            // Transforms the array in place, the same as the Xfdf to canvas version.
            GetMatrixForCanvasToXfdfTransform( pageSize ).Transform( points );
            return points;
        }

        /// <summary>
        /// Converts a list of canvas points to Xfdf points based on the given page size
        /// </summary>
        public static System.Collections.Generic.List<AlnevanPoint> ConvertFromCanvasToXfdf( System.Collections.Generic.List<AlnevanPoint> points, AlnevanSize pageSize )
        {
            return ConvertFromCanvasToXfdf( points.ToArray(), pageSize ).ToList();
        }

        /// <summary>
        /// Converts an Xfdf rect to a canvas rect based on the given page size
        /// </summary>
        public static AlnevanRect ConvertFromXfdfToCanvas( AlnevanRect rect, AlnevanSize pageSize )
        {
            AlnevanMatrix matrix = GetMatrixForXfdfToCanvasTransform( pageSize );
            return AlnevanRect.Transform( rect, matrix );
        }

        /// <summary>
        /// Converts a canvas rect to a Xfdf rect based on the given page size
        /// </summary>
        public static AlnevanRect ConvertFromCanvasToXfdf( AlnevanRect rect, AlnevanSize pageSize )
        {
            AlnevanMatrix matrix = GetMatrixForCanvasToXfdfTransform( pageSize );
            return AlnevanRect.Transform( rect, matrix );
        }

        /// <summary>
        /// Applies the page rotation to the rect to rotate it into the correct orientation for display on the canvas
        /// </summary>
        public static AlnevanRect ApplyPageRotation( AlnevanRect rect, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetMatrixForPageRotation(pageSize, pageRotation);
            return AlnevanRect.Transform(rect, matrix);
        }

        /// <summary>
        /// Removes the page rotation from the rect to rotate it back to the normal orientation for storage in the Xfdf file
        /// </summary>
        public static AlnevanRect RemovePageRotation( AlnevanRect rect, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetInverseMatrixForPageRotation(pageSize, pageRotation);
            return AlnevanRect.Transform(rect, matrix);
        }

        /// <summary>
        /// Applies the page rotation to the vector to rotate it into the correct orientation for display on the canvas
        /// </summary>
        public static AlnevanVector ApplyPageRotation( AlnevanVector vector, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetMatrixForPageRotation(pageSize, pageRotation);
            return matrix.Transform(vector);
        }

        /// <summary>
        /// Removes the page rotation from the vector to rotate it back to the normal orientation for storage in the Xfdf file
        /// </summary>
        public static AlnevanVector RemovePageRotation( AlnevanVector vector, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetInverseMatrixForPageRotation(pageSize, pageRotation);
            // A vector has no position, so only the rotation part takes effect and the offsets are
            // ignored; this suits drag deltas.
            return matrix.Transform(vector);
        }

        /// <summary>
        /// Applies the page rotation to the point to rotate it into the correct orientation for display on the canvas
        /// </summary>
        public static AlnevanPoint ApplyPageRotation( AlnevanPoint point, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetMatrixForPageRotation(pageSize, pageRotation);
            return matrix.Transform(point);
        }

        /// <summary>
        /// Removes the page rotation from the point to rotate it back to the normal orientation for storage in the Xfdf file
        /// </summary>
        public static AlnevanPoint RemovePageRotation( AlnevanPoint point, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetInverseMatrixForPageRotation(pageSize, pageRotation);
            return matrix.Transform(point);
        }

        /// <summary>
        /// Applies the page rotation to an array of points to rotate them into the correct orientation for display on the canvas
        /// </summary>
        public static AlnevanPoint[] ApplyPageRotation( AlnevanPoint[] points, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetMatrixForPageRotation(pageSize, pageRotation);
            // The caller's array is changed in place and is also returned.
            matrix.Transform(points);
            return points;
        }

        /// <summary>
        /// Removes the page rotation from an array of points to rotate them back to the normal orientation for storage in the Xfdf file
        /// </summary>
        public static AlnevanPoint[] RemovePageRotation( AlnevanPoint[] points, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            AlnevanMatrix matrix = GetInverseMatrixForPageRotation(pageSize, pageRotation);
            matrix.Transform(points);
            return points;
        }

        /// <summary>
        /// Applies the page rotation to a list of points to rotate them into the correct orientation for display on the canvas
        /// </summary>
        public static System.Collections.Generic.List<AlnevanPoint> ApplyPageRotation( System.Collections.Generic.List<AlnevanPoint> points, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            return ApplyPageRotation(points.ToArray(), pageSize, pageRotation).ToList();
        }

        /// <summary>
        /// Removes the page rotation from a list of points to rotate them back to the normal orientation for storage in the Xfdf file
        /// </summary>
        public static System.Collections.Generic.List<AlnevanPoint> RemovePageRotation( System.Collections.Generic.List<AlnevanPoint> points, AlnevanSize pageSize, AlnevanRotation pageRotation )
        {
            return RemovePageRotation(points.ToArray(), pageSize, pageRotation).ToList();
        }
    }
}
