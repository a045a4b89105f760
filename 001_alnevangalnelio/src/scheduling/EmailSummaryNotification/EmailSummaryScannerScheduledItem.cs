/*
 * Defines the recurring scanner item for email summaries. At construction, its initial and
 * recurring schedules both start at the next half-hour boundary after the current UTC time, the
 * recurring schedule gets a MinuteOffset of 30, and the item runs as the platform service account.
 */
using alnevan.galnelio.scheduling;
using alnevan.galnelio.scheduling.ExtractReport;
using System;

namespace alnevan.galnelio.scheduling.EmailSummaryNotification
{
    public class EmailSummaryScannerScheduledItem : ScheduledItem
    {
        public EmailSummaryScannerScheduledItem() : base()
        {
            EntityDef = "alnevan_Scheduling.alnevan_EmailSummaryScannerScheduledItem";
            ScheduleType = alnevan.galnelio.scheduling.ScheduleType.Recurring;
            var nextCalculatedTimeUtc = CalculateNextSchedule();
            InitialSchedule = new Schedule()
            {
                From = nextCalculatedTimeUtc,
            };
            RecurringSchedule = new Schedule
            {
                From = nextCalculatedTimeUtc,
                MinuteOffset = 30
            };
            RunAsPlatformServiceAccount = true;
        }

        /// <summary>
        /// Truncates the current UTC time to the hour, then adds 30 minutes until the result is
        /// strictly later than now. At 10:47 it tries 10:00 and 10:30, then returns 11:00. At
        /// exactly 10:00:00 it returns 10:30, because the comparison is &lt;=.
        /// </summary>
        public static DateTime CalculateNextSchedule()
        {
            var timeNow = DateTime.UtcNow;

            var nextCalculatedTimeUtc = new DateTime(timeNow.Year, timeNow.Month, timeNow.Day, timeNow.Hour, 0, 0);
            while (nextCalculatedTimeUtc <= DateTime.UtcNow)
            {
                nextCalculatedTimeUtc = nextCalculatedTimeUtc.AddMinutes(30);
            }
            return nextCalculatedTimeUtc;
        }
    }
}
