/*
 * Checks that a replace with empty search text reports no changes and leaves the searched object's
 * Name as it was.
 */
using alnevan.resourcebuilder.kBuilder.Helpers;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class PropertiesSearchTests
    {
        public class Named
        {
            public string Name { get; set; }
        }

        [Fact]
        public void ReplacingEmptyTextChangesNothing()
        {
            var named = new Named { Name = "Order" };

            Assert.Empty(PropertiesSearch.Replace("", "Sales", new object[] { named }));
            Assert.Equal("Order", named.Name);
        }
    }
}
