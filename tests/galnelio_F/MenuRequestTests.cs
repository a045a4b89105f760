using alnevan.galnelio.ui;
using Xunit;

namespace Program.Tests.galnelio_F
{
    public class MenuRequestTests
    {
        [Fact]
        public void TheMenuNameConstructorKeepsThePartition()
        {
            Assert.Equal(7, new MenuRequest(7, "Main").PartitionId);
        }
    }
}
