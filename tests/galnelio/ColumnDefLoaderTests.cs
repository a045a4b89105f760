/*
 * Checks that a column def added to a GetResult keeps its name, entity def, attribute and label
 * through the loader's CreateXml and CreateFromXml.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.get.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ColumnDefLoaderTests
    {
        [Fact]
        public void AColumnDefComesBackThroughAGetResultSaveAndLoad()
        {
            // The result gets an empty EntitySet and the loader is built with null, so only the
            // column defs carry data through the round trip.
            var result = new GetResult { EntitySet = new EntitySet() };
            result.ColumnDefs.Add(new ColumnDef { Name = "Total", EntityDef = "Sales.Order", Attribute = "Amount", Label = "Order total" });
            var loader = new GetResultLoader(null);

            var back = loader.CreateFromXml(loader.CreateXml(result));

            var column = Assert.Single(back.ColumnDefs);
            Assert.Equal("Total", column.Name);
            Assert.Equal("Sales.Order", column.EntityDef);
            Assert.Equal("Amount", column.Attribute);
            Assert.Equal("Order total", column.Label);
        }
    }
}
