using alnevan.galnelio.condition;
using Xunit;

namespace Program.Tests.galnelio
{
    public class NamePathTests
    {
        [Fact]
        public void ParsesADottedPathIntoItsPartsAndPrintsItBack()
        {
            var path = new NamePath("Orders.Customer.Account.Name");

            Assert.Equal("Orders", path.EntityName);
            Assert.Equal("Customer", path.AttributeName);
            Assert.Equal("Account", path.LinkedEntityName);
            Assert.Equal("Name", path.LinkedAttributeName);
            Assert.Equal("Orders.Customer.Account.Name", path.ToString());
        }

        [Fact]
        public void APathOfThreePartsKeepsTheThirdAsTheLinkedAttribute()
        {
            var path = new NamePath("Orders.Customer.Name");

            Assert.Equal(string.Empty, path.LinkedEntityName);
            Assert.Equal("Name", path.LinkedAttributeName);
            Assert.Equal("Orders.Customer.Name", path.ToString());
        }

        [Fact]
        public void ANameWithoutDotsIsOnlyAnAttribute()
        {
            var path = new NamePath("Total");

            Assert.Equal(string.Empty, path.EntityName);
            Assert.Equal("Total", path.AttributeName);
            Assert.Equal("Total", path.ToString());
        }
    }
}
