/*
 * Member kinds; Contact is zero, so Default is not the default value.
 */
namespace alnevan.galnelio.configuration
{
	public enum NotificationMemberType
	{
		Contact, 
		Group, 
		Default, 
	}
}
