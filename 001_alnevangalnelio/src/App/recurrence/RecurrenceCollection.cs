/*
 * Ordered, property-backed collection of Recurrence items; each stored entry is turned into a
 * Recurrence through Recurrence.Create.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.App.recurrence
{
    [Bindable(true)]
    public class RecurrenceCollection : PropertiedCollection<Recurrence>
    {
        #region Names

        private static class Names
        {
            public const string Recurrences = "Recurrences";
        }

        #endregion
        /// <summary>
        /// Without a name the collection is stored under "Recurrences".
        /// </summary>
        public RecurrenceCollection()
            : this(Names.Recurrences)
        {
        }

        public RecurrenceCollection(string name)
            : base(name, Recurrence.Create)
        {
        }

        public RecurrenceCollection(PropertyCollection properties)
            : base(properties, Recurrence.Create)
        {
        }
    }
}
