/*
 * Reads and writes task notifications as XML, adding three task fields to the inherited
 * notification fields. Each direction calls the base first, so inherited elements are handled
 * before TaskId, BeginDateType and BeginDateAttribute.
 */
using System.Xml.Linq;
using alnevan.galnelio.scheduling.notification.loader;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.task.notification.loader
{
    public class TaskNotificationLoader : NotificationMessageScheduledItemLoader<TaskNotification>
    {
        public TaskNotificationLoader() : base("Notification", "Notifications")
        {
        }

        /// <summary>
        /// The domain keys and the person-task and task-data ids are neither read here nor written
        /// by createXml.
        /// </summary>
        protected override void createFromXml(XElement taskNotificationXml, TaskNotification taskNotification)
        {
            base.createFromXml(taskNotificationXml, taskNotification);

            taskNotification.TaskId = taskNotificationXml.GetLong("TaskId");
            taskNotification.BeginDateType = taskNotificationXml.GetEnum("BeginDateType", BeginDateType.Default);
            taskNotification.BeginDateAttribute = taskNotificationXml.GetString("BeginDateAttribute");
        }

        protected override void createXml(TaskNotification taskNotification, XElement taskNotificationXml)
        {
            base.createXml(taskNotification, taskNotificationXml);

            // BeginDateType is boxed and passed with no third argument, unlike the two values
            // below, which pass null and 0L.
            taskNotificationXml.SetValue("BeginDateType", (object)taskNotification.BeginDateType);
            taskNotificationXml.SetValue("BeginDateAttribute", taskNotification.BeginDateAttribute, null);
            taskNotificationXml.SetValue("TaskId", taskNotification.TaskId, 0L);
        }
    }
}
