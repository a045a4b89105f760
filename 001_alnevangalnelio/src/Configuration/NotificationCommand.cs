/*
 * Notification commands: ConfigureNotification is zero, then Get, Save and Remove as 1 to 3.
 */
namespace alnevan.galnelio.configuration
{
	public enum NotificationCommand
	{
		ConfigureNotification = 0, 
        Get,
        Save,
		Remove,
	}
}
