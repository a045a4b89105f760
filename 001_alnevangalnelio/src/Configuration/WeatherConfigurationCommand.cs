/*
 * Get, save and remove commands for weather configuration, from zero.
 */
namespace alnevan.galnelio.configuration
{
	public enum WeatherConfigurationCommand
	{
		GetWeatherConfiguration,
		SaveWeatherConfiguration, 
		RemoveWeatherConfiguration,
	}
}
