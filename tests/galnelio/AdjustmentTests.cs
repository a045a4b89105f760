/*
 * Checks that Adjustment's copy constructor leaves both daylight transitions null when the
 * Adjustment it copies has none set.
 */
using alnevan.galnelio.timezone;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AdjustmentTests
    {
        [Fact]
        public void AnAdjustmentWithoutTransitionsCopiesWithoutThem()
        {
            var copy = new Adjustment(new Adjustment());

            Assert.Null(copy.DaylightTransitionStart);
            Assert.Null(copy.DaylightTransitionEnd);
        }
    }
}
