/*
 * Turns nested property collections into typed directive entries. Both constructors give the base
 * collection the createEntry factory, which picks the entry class from each property collection's
 * name. As a result, the name written by an entry's parameterless constructor is what later brings
 * back the same class.
 */
using System.Threading.Tasks;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class EntryCollection : PropertiedCollection<Entry>
    {
        public EntryCollection(string name) : base(name, createEntry)
        {

        }

        public EntryCollection(PropertyCollection properties) : base(properties, createEntry)
        {

        }

        private static Entry createEntry(PropertyCollection properties)
        {
            // Matching is exact and case-sensitive, as with any C# string switch, and a name with
            // no matching case yields null rather than throwing.
            switch (properties.PropertyName)
            {
                // For example, a collection named "Copy", as written by CopyEntry, comes back as a
                // CopyEntry built over the same properties.
                case "Copy": return new CopyEntry(properties);
                case "Task": return new TaskEntry(properties);
                case "Persist": return new PersistEntry(properties);
                case "Event": return new EventEntry(properties);
                case "TaskClose": return new TaskCloseEntry(properties);
                case "StepTo": return new StepToEntry(properties);
                case "Apply": return new ApplyEntry(properties);
                case "Store": return new StoreEntry(properties);
                case "Map": return new MapEntry(properties);
                case "MessageEvent": return new MessageEventEntry(properties);
                case "Delete": return new DeleteEntry(properties);
                case "Assertion": return new AssertionEntry(properties);
                case "NextStep": return new NextStepEntry(properties);
                case "Named": return new NamedEntry(properties);
                case "Process": return new ProcessEntry(properties);
                // The keys for the entry classes in this folder, such as AutoProcess, Batch and
                // Confirm, equal the names those classes give their property collections.
                case "AutoProcess": return new AutoProcessEntry(properties);
                case "Batch": return new BatchEntry(properties);
                case "File": return new FileEntry(properties);
                case "Print": return new PrintEntry(properties);
                case "Invalidate": return new InvalidateEntry(properties);
                case "Confirm": return new ConfirmEntry(properties);
                case "Alert": return new AlertEntry(properties);
                case "New": return new NewEntry(properties);
                case "Restore": return new RestoreEntry(properties);
                case "HardDelete": return new HardDeleteEntry(properties);
                case "Form": return new FormEntry(properties);
                case "View": return new ViewEntry(properties);
                case "InviteToAlnevan": return new InviteToAlnevanEntry(properties);
                case "Navigate": return new NavigateEntry(properties);
                case "TaskDelegateEntry": return new TaskDelegateEntry(properties);
                case "LogEntry": return new LogEntry(properties);
                default: return null;
            }
        }

    }
}
