/*
 * Checks that an execute script scheduled item keeps its entity key id and the day offset of its
 * recurring schedule through the loader's CreateXml and CreateFromXml. The script name is set but
 * not compared.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.scheduling;
using alnevan.galnelio.scheduling.executescript;
using alnevan.galnelio.scheduling.executescript.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ExecuteScriptScheduledItemLoaderTests
    {
        [Fact]
        public void AScriptItemKeepsItsKeyAndScheduleThroughXml()
        {
            var loader = new ExecuteScriptScheduledItemLoader();
            var item = new ExecuteScriptScheduledItem
            {
                ScriptName = "Nightly",
                Key = new EntityKey { Id = 5 },
                RecurringSchedule = new Schedule { DayOffset = 1 }
            };

            var back = loader.CreateFromXml(loader.CreateXml(item));

            Assert.Equal(5, back.Key.Id);
            Assert.Equal(1, back.RecurringSchedule.DayOffset);
        }
    }
}
