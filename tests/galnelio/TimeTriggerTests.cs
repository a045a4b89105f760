using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.triggers;
using Xunit;

namespace Program.Tests.galnelio
{
    public class TimeTriggerTests
    {
        [Fact]
        public void AnAppSavedWithATimeTriggerLoadsAgainWithItsSchedule()
        {
            // As the app designer's time trigger node does: a trigger in the app's triggers whose
            // schedule offsets are set; the app is saved and loaded again by the app loader.
            var app = new App { Name = "Sales" };
            var trigger = new TimeTrigger();
            trigger.Name("Nightly");
            trigger.Schedule().HourOffset(2).DayOffset(1);
            app.Triggers.Add(trigger);
            var loader = new AppLoader();

            App back = loader.CreateFromXml(loader.CreateXml(app));

            var loaded = new TimeTrigger(Assert.Single(back.Triggers).Properties);
            Assert.Equal("Nightly", loaded.Name());
            Assert.Equal(2, loaded.Schedule().HourOffset());
            Assert.Equal(1, loaded.Schedule().DayOffset());
        }
    }
}
