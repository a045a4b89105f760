/*
 * Checks that text holding a character outside the basic multilingual plane, which .NET stores as
 * a surrogate pair, keeps its value through EntityLoader's XML round trip.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class DataHelperTests
    {
        [Fact]
        public void TextOutsideTheBasicPlaneIsKeptOnARoundTrip()
        {
            var entity = new Entity("Sales.Order");
            entity.SetValueText("Note", "Ship \U0001F69A today");
            var loader = new EntityLoader(null);

            var back = loader.CreateFromXml(loader.CreateXml(entity));

            Assert.Equal("Ship \U0001F69A today", back.GetValueText("Note"));
        }
    }
}
