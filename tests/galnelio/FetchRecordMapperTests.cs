/*
 * Checks that ToFetchRecord maps a plain object's properties to attributes keyed by property name,
 * with list properties turned into sequences whose elements cast back to the original strings and
 * ints.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.datasource.fetch;
using Xunit;

namespace Program.Tests.galnelio
{
    public class FetchRecordMapperTests
    {
        public class Order
        {
            public string Number { get; set; }
            public List<string> Tags { get; set; }
            public List<int> Quantities { get; set; }
        }

        [Fact]
        public void ListsOfStringsAndNumbersKeepTheirValues()
        {
            var order = new Order { Number = "SO-1", Tags = new List<string> { "rush", "export" }, Quantities = new List<int> { 3, 5 } };

            // The test passes null and false for the remaining two arguments.
            FetchRecord record = FetchRecordMapper.ToFetchRecord(order, null, false);

            Assert.Equal("SO-1", (string)record.attributes["Number"]);
            // Element order is kept within each list: rush before export, and 3 before 5.
            Assert.Equal(new[] { "rush", "export" }, record.attributes["Tags"].Select(t => (string)t));
            Assert.Equal(new[] { 3, 5 }, record.attributes["Quantities"].Select(t => (int)t));
        }
    }
}
