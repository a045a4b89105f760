/*
 * Holds the start and end of one recurrence occurrence; the single-date constructor sets both to
 * that date, giving a zero-length span.
 */
using System;

namespace alnevan.galnelio.recurrence
{
	public class RecurrenceResultItem
	{
		public RecurrenceResultItem(DateTime date)
        {
			Start = date;
			End = date;
        }
		public RecurrenceResultItem(DateTime startDate, DateTime endDate)
        {
			Start = startDate;
			End = endDate;
        }

		public DateTime Start { get; protected set; }

		public DateTime End { get; protected set; }
	}
}
