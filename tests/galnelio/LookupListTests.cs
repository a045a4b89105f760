/*
 * Takes an AddLookupList through its property XML twice, adding one value before each trip, and
 * checks that both values are kept in the order they were added.
 */
using System.Linq;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class LookupListTests
    {
        [Fact]
        public void AnAddedLookupListKeepsItsValuesThroughSaveAndLoadAndTakesMoreAfterwards()
        {
            var list = new AddLookupList();
            list.Name("Colours").Value(new AddLookupListValue().Label("Red").Value("R"));

            var back = new AddLookupList(new PropertyCollection(list.Properties.CreateXml()));
            // The reloaded list still takes a new value, appended after R, so the final list reads
            // R then B.
            back.Value(new AddLookupListValue().Label("Blue").Value("B"));
            var again = new AddLookupList(new PropertyCollection(back.Properties.CreateXml()));

            Assert.Equal(new[] { "R", "B" }, again.Values().Select(v => v.Value()));
        }
    }
}
