using alnevan.galnelio.hub.entity;
using alnevan.galnelio.inflow;
using Xunit;

namespace Program.Tests.galnelio
{
    public class WorkingSetTests
    {
        [Fact]
        public void ALaterItemWithAnotherKeyAndTheSameIdReplacesTheEarlierData()
        {
            var workingSet = new WorkingSet();
            var later = new EntityData();

            // Both items share Id 5 under different keys. The second must replace the data by id
            // and leave a single info entry.
            workingSet.AddEntry("sheet", new SourceItem { Key = "a", Id = 5 }, new EntityData(), true);
            workingSet.AddEntry("sheet", new SourceItem { Key = "b", Id = 5 }, later, true);

            Assert.Same(later, workingSet.EntityDataById[5]);
            Assert.Equal("b", Assert.Single(workingSet.WorkingSetInfoByEntityData).Value.Key);
        }
    }
}
