/*
 * Checks that Distinct treats two ClientInfo objects with the same Name but different Ids as one,
 * so their equality follows Name and not Id.
 */
using System.Linq;
using alnevan.galnelio.kpi.domain.admin.clients;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ClientInfoTests
    {
        [Fact]
        public void ClientsWithTheSameNameAreOneInADistinctList()
        {
            var clients = new[] { new ClientInfo { Name = "Acme", Id = 1 }, new ClientInfo { Name = "Acme", Id = 2 } };

            Assert.Single(clients.Distinct());
        }
    }
}
