/*
 * Holds a scheduled notification item tied to a task, adding task, person-task, task-data and
 * begin-date fields to the inherited notification data. The default constructor fixes the entity
 * definition string. The copy constructor lets the base copy its part according to copyKeys, then
 * copies every field declared here whatever copyKeys is.
 */
using alnevan.galnelio.scheduling.notification;

namespace alnevan.galnelio.task.notification
{
    public class TaskNotification : NotificationMessageScheduledItem
    {
        public long TaskId { get; set; }

        public string TaskDomainKey { get; set; }

        public long AlnevanPersonTaskDomainId { get; set; }

        public long AlnevanPersonTaskId { get; set; }

        public long TaskDataId { get; set; }

        public string TaskDataDomainKey { get; set; }

        public BeginDateType BeginDateType { get; set; }

        public string BeginDateAttribute { get; set; }

        public TaskNotification()
        {
            EntityDef = "alnevan_Task.alnevan_TaskNotification";
        }

        public TaskNotification(TaskNotification taskNotification, bool copyKeys) : base(taskNotification, copyKeys)
        {
            // EntityDef is taken from the source rather than reset to the default string, so a
            // copy keeps the source's definition.
            EntityDef = taskNotification.EntityDef;
            TaskDomainKey = taskNotification.TaskDomainKey;
            TaskId = taskNotification.TaskId;

            AlnevanPersonTaskId = taskNotification.AlnevanPersonTaskId;
            AlnevanPersonTaskDomainId = taskNotification.AlnevanPersonTaskDomainId;

            TaskDataDomainKey = taskNotification.TaskDataDomainKey;
            TaskDataId = taskNotification.TaskDataId;

            BeginDateType = taskNotification.BeginDateType;
            BeginDateAttribute = taskNotification.BeginDateAttribute;
        }
    }
}
