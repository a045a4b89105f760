/*
 * Checks that a partition name containing a slash is reported as containing invalid characters.
 */
using alnevan.galnelio.partition;
using Xunit;

namespace Program.Tests.galnelio
{
    public class PartitionNameTests
    {
        [Fact]
        public void ANameWithASlashContainsInvalidChars()
        {
            Assert.True(PartitionName.ContainsInvalidChars("North/South"));
        }
    }
}
