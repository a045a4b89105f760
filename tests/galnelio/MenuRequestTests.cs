/*
 * Checks that the MenuRequest constructor taking a partition and a menu name keeps the partition.
 */
using alnevan.galnelio.ui;
using Xunit;

namespace Program.Tests.galnelio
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
