/*
 * Loads and writes NotificationMessage objects using only the shared Caption and Detail mapping.
 */
using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
	public class NotificationMessageLoader : MessageBaseLoader<NotificationMessage>
	{
		public NotificationMessageLoader()
			: base("Notification", "Notification")
		{}
	}
}
