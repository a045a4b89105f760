/*
 * XML names for task notifications. The four key names and the two begin-date names have the same
 * text as TaskNotificationEntityAttribute's members, while the elements are Notification and
 * Notifications.
 */
namespace alnevan.galnelio.task.notification.loader
{
	public static class TaskNotificationXml
	{
		public const string TaskDomainKey = @"TaskDomainKey";
		public const string TaskId = @"TaskId";
		public const string TaskDataDomainKey = @"TaskDataDomainKey";
		public const string TaskDataId = @"TaskDataId";
		public const string BeginDateType = @"BeginDateType";
		public const string BeginDateAttribute = @"BeginDateAttribute";
		public const string TaskNotification = @"Notification";
		public const string TaskNotifications = @"Notifications";
	}
}
