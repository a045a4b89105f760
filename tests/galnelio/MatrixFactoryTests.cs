/*
 * Checks MatrixFactory's page-rotation mapping of rects and points on a 600 by 800 page, its
 * inverse, and the flip from XFDF coordinates to the canvas.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.overlay.annotations;
using Xunit;

namespace Program.Tests.galnelio
{
    public class MatrixFactoryTests
    {
        private static readonly AlnevanSize Page = new AlnevanSize(600, 800);

        [Fact]
        public void AQuarterTurnMovesARectOntoThePageTurnedOnItsSideAndBack()
        {
            var rect = new AlnevanRect(10, 20, 100, 50);

            var turned = MatrixFactory.ApplyPageRotation(rect, Page, AlnevanRotation.Rotate90);

            // x 730 is 800 − 20 − 50, the rect's far edge measured back from the page height; y
            // takes the old x 10, and width and height swap to 50 and 100.
            Assert.Equal(new AlnevanRect(730, 10, 50, 100), turned);
            // RemovePageRotation with the same page and rotation restores the original rect
            // exactly.
            Assert.Equal(rect, MatrixFactory.RemovePageRotation(turned, Page, AlnevanRotation.Rotate90));
        }

        [Fact]
        public void AHalfTurnMirrorsAPointThroughThePageCentre()
        {
            var point = MatrixFactory.ApplyPageRotation(new AlnevanPoint(100, 150), Page, AlnevanRotation.Rotate180);

            // Each coordinate is reflected through the page centre: 600 − 100 gives 500, and 800 −
            // 150 gives 650.
            Assert.Equal(new AlnevanPoint(500, 650), point);
        }

        [Fact]
        public void AnXfdfPointIsFlippedAgainstThePageHeightOntoTheCanvas()
        {
            // y 700 is 800 − 100, counted from the other edge of the page; x stays at 100.
            Assert.Equal(new AlnevanPoint(100, 700), MatrixFactory.ConvertFromXfdfToCanvas(new AlnevanPoint(100, 100), Page));
        }
    }
}
