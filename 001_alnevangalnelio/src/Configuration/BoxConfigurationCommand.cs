/*
 * Get, save and remove commands for box configuration, valued 0 to 2.
 */
namespace alnevan.galnelio.configuration
{
	public enum BoxConfigurationCommand
	{
		GetBoxConfiguration,
		SaveBoxConfiguration, 
		RemoveBoxConfiguration,
	}
}
