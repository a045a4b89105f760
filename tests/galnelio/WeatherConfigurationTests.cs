/*
 * Checks that copying a WeatherConfiguration with the second argument false also gives its
 * schedule a key with Id 0, not only the configuration itself.
 */
using alnevan.galnelio.configuration;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class WeatherConfigurationTests
    {
        [Fact]
        public void ACopyWithoutKeysGivesTheScheduleAFreshKeyToo()
        {
            var source = new WeatherConfiguration { Key = new EntityKey { Id = 7 } };
            source.Schedule.Key = new EntityKey { Id = 8 };

            var copy = new WeatherConfiguration(source, false);

            Assert.Equal(0, copy.Schedule.Key.Id);
        }
    }
}
