/*
 * Checks that the Add supplements wrap a stored property collection and read its Query or FieldDef
 * children as named items. Each test parses an Add element with two children and wraps it. It then
 * compares the item names in document order.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AddHubDefSupplementTests
    {
        [Fact]
        public void AStoredAddSupplementLoadsEachOfItsQueriesOnce()
        {
            var stored = new PropertyCollection(XElement.Parse("<Add><Query Name=\"Open\" /><Query Name=\"Closed\" /></Add>"));

            var add = new AddHubDefQuery(stored);

            Assert.Equal(new[] { "Open", "Closed" }, add.Select(q => q.Name()));
            // Enumerating the wrapper above must not add entries to the collection it reads, so
            // the count stays at the two parsed children.
            Assert.Equal(2, stored.Count());
        }

        [Fact]
        public void AStoredAddSupplementLoadsEachOfItsFieldDefinitionsOnce()
        {
            var stored = new PropertyCollection(XElement.Parse("<Add><FieldDef Name=\"Cost\" /><FieldDef Name=\"Date\" /></Add>"));

            var add = new AddHubDefFieldDef(stored);

            Assert.Equal(new[] { "Cost", "Date" }, add.Select(f => f.Name()));
            Assert.Equal(2, stored.Count());
        }
    }
}
