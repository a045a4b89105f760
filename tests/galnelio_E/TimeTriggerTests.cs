using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.triggers;
using Xunit;

namespace Program.Tests.galnelio_E
{
    public class TimeTriggerTests
    {
        [Fact]
        public void ATimeTriggersScheduleIsWrittenWithTheAppsTriggersAndReadBack()
        {
            // As the app designer's time trigger node does: a trigger in App.Triggers whose
            // schedule offsets are set; the app loader writes the collection's properties and
            // reads them back into a TriggerCollection.
            var triggers = new TriggerCollection("App.Triggers");
            var trigger = new TimeTrigger();
            trigger.Name("Nightly");
            trigger.Schedule().HourOffset(2).DayOffset(1);
            triggers.Add(trigger);

            var xml = triggers.Properties.CreateXml();
            var loaded = new TriggerCollection(new PropertyCollection(xml, "", null, null));

            var schedule = new TimeTrigger(loaded.Single().Properties).Schedule();
            Assert.Equal("Nightly", loaded.Single().Name());
            Assert.Equal(2, schedule.HourOffset());
            Assert.Equal(1, schedule.DayOffset());
            Assert.Null(schedule.MinuteOffset());
        }
    }
}
