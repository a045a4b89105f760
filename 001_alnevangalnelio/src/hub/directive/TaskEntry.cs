/*
 * Task directive entry with no fields of its own; it is tagged "Task" when built empty and
 * otherwise wraps a stored property collection.
 */
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class TaskEntry : EntryOf<TaskEntry>
    {
        private static class Names
        {
            public const string Task = "Task";
        }

        public TaskEntry() : base("Task") { }
        public TaskEntry(PropertyCollection properties) : base(properties) { }
    }
}
