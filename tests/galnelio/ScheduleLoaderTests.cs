/*
 * Checks that ScheduleLoader writes a schedule's key into XML and reads the same Id, 42, back.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.scheduling;
using alnevan.galnelio.scheduling.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ScheduleLoaderTests
    {
        [Fact]
        public void AScheduleKeyIsWrittenAndReadBack()
        {
            var loader = new ScheduleLoader();
            var xml = loader.CreateXml(new Schedule { Key = new EntityKey { Id = 42 } });

            var back = loader.CreateFromXml(xml);

            Assert.Equal(42, back.Key.Id);
            // The written XML must hold exactly one Key element, so a key written twice also fails
            // the test.
            Assert.Single(xml.Elements("Key"));
        }
    }
}
