/*
 * Collects recurrence result items in one list created with the object; items added through
 * AddResultItem or through Results land in that same list.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.recurrence
{
    public class RecurrenceResult
    {
        private List<RecurrenceResultItem> _results = new List<RecurrenceResultItem>();

        public List<RecurrenceResultItem> Results
        {
            get
            {
                return _results;
            }
        }

        public void AddResultItem(RecurrenceResultItem item)
        {
            Results.Add(item);
        }
    }
}
