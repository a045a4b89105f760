/*
 * Maps a RecurrenceDayOfWeek to System.DayOfWeek by subtracting one, so 1 becomes Sunday (0).
 */
using System;

namespace alnevan.galnelio.recurrence
{
    public static class Converters
    {
        public static DayOfWeek FromRecurrenceDayOfWeek(RecurrenceDayOfWeek recurrenceDayOfWeek)
        {
            return (DayOfWeek) (recurrenceDayOfWeek - 1);
        }
    }
}
