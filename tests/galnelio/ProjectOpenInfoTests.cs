/*
 * Checks that ProjectOpenInfo's fluent PartitionItems setter accepts null and that the getter then
 * returns null instead of the empty collection stored before.
 */
using System.Collections.Generic;
using alnevan.galnelio.kpi.domain.projects;
using alnevan.galnelio.partition;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ProjectOpenInfoTests
    {
        [Fact]
        public void SettingNoPartitionItemsClearsTheStoredOnes()
        {
            var info = new ProjectOpenInfo().PartitionItems(new PartitionItemCollection { Items = new List<PartitionItem>() });

            // Passing null has to replace the earlier value, not be ignored.
            info.PartitionItems(null);

            Assert.Null(info.PartitionItems());
        }
    }
}
