/*
 * Activity of type Task, adding no fields beyond the base record.
 */
namespace alnevan.galnelio.launch
{
    public class UserTaskInfo : ActivityInfo
    {

        public override ActivityType Type => ActivityType.Task;
    }
}
