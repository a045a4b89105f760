/*
 * Get, save and remove commands for data tag configuration, from zero.
 */
namespace alnevan.galnelio.configuration
{
	public enum DataTagCommand
	{
		GetDataTagConfiguration,
		SaveDataTagConfiguration, 
		RemoveDataTagConfiguration,
	}
}
