/*
 * A single scheduling command, RunScheduledItem, fixed at 0.
 */
namespace alnevan.galnelio.scheduling
{
    public enum SchedulingCommand
    {
        RunScheduledItem = 0
    }
}
