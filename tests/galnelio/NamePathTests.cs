/*
 * Checks that NamePath splits a dotted name into entity, attribute, linked entity and linked
 * attribute, and prints it back unchanged.
 */
using alnevan.galnelio.condition;
using Xunit;

namespace Program.Tests.galnelio
{
    public class NamePathTests
    {
        /// <summary>
        /// Four segments fill every part; three leave the linked entity empty; a single segment is
        /// taken as an attribute alone, with the entity left empty.
        /// </summary>
        [Theory]
        [InlineData("Orders.Customer.Account.Name", "Orders", "Customer", "Account", "Name")]
        [InlineData("Orders.Customer.Name", "Orders", "Customer", "", "Name")]
        [InlineData("Total", "", "Total", "", "")]
        public void ParsesADottedPathIntoItsPartsAndPrintsItBack(string name, string entity, string attribute, string linkedEntity, string linkedAttribute)
        {
            var path = new NamePath(name);

            Assert.Equal((entity, attribute, linkedEntity, linkedAttribute), (path.EntityName, path.AttributeName, path.LinkedEntityName, path.LinkedAttributeName));
            Assert.Equal(name, path.ToString());
        }
    }
}
