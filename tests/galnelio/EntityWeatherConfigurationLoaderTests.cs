/*
 * Checks that EntityWeatherConfigurationLoader saves a configuration's list of weather conditions
 * and loads it back with the single entry's DayNight value intact.
 */
using alnevan.galnelio.weather;
using alnevan.galnelio.weather.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class EntityWeatherConfigurationLoaderTests
    {
        [Fact]
        public void WeatherConditionsComeBackAfterSaving()
        {
            var loader = new EntityWeatherConfigurationLoader();
            var configuration = new EntityWeatherConfiguration();
            configuration.WeatherConditions.Add(new WeatherConditions { DayNight = "Day" });

            var loaded = loader.CreateFromXml(loader.CreateXml(configuration));

            Assert.Equal("Day", Assert.Single(loaded.WeatherConditions).DayNight);
        }
    }
}
