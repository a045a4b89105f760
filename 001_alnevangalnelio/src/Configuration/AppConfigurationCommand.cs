/*
 * Commands for app configuration, numbered from zero: get, save, remove.
 */
namespace alnevan.galnelio.configuration
{
	public enum AppConfigurationCommand
	{
		GetAppConfiguration = 0, 
		SaveAppConfiguration, 
		RemoveAppConfiguration, 
	}
}
