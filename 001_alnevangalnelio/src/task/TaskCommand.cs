/*
 * A single task command, ReassignTask, which is 0 and so the default.
 */
namespace alnevan.galnelio.task
{
    public enum TaskCommand
    {
        ReassignTask
    }
}
