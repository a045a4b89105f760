/*
 * Checks WorkingSet entries in two ways. A later entry with the same Id but another key must
 * replace the earlier data in both the id map and the info map. WorkingSetLoader must write and
 * read back entries kept by key, for entities and for entity data.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using alnevan.galnelio.inflow;
using alnevan.galnelio.inflow.loader;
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

            // Both entries carry Id 5: the first under key a, the second under key b.
            workingSet.AddEntry("sheet", new SourceItem { Key = "a", Id = 5 }, new EntityData(), true);
            workingSet.AddEntry("sheet", new SourceItem { Key = "b", Id = 5 }, later, true);

            // The id map must hold the later data, and the info map exactly one entry, now for key
            // b.
            Assert.Same(later, workingSet.EntityDataById[5]);
            Assert.Equal("b", Assert.Single(workingSet.WorkingSetInfoByEntityData).Value.Key);
        }

        [Fact]
        public void ASavedWorkingSetReadsBackTheEntriesOfBothMaps()
        {
            var workingSet = new WorkingSet();
            // One Entity and one EntityData are added. The assertions below read them from
            // EntitiesByKey and EntityDataByKey.
            workingSet.AddEntry("sheet", new SourceItem { Key = "e" }, new Entity("Task", new EntityKey()), true);
            workingSet.AddEntry("sheet", new SourceItem { Key = "d" }, new EntityData("Task", 7, 1, 1, 1, "dom"), true);
            var loader = new WorkingSetLoader(null);

            var back = loader.CreateFromXml(loader.CreateXml(workingSet));

            Assert.Equal("e", Assert.Single(back.EntitiesByKey).Key);
            Assert.Equal(7, back.EntityDataByKey["d"].Id());
        }
    }
}
