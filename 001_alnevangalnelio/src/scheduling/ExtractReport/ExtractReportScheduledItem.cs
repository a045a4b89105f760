/*
 * Carries the settings of a scheduled extract report and turns StartTime and Recurrence into the
 * item's schedules. The constructor sets only the entity definition, so ConfigureSchedule must be
 * called after StartTime and Recurrence are set and before the schedules are used.
 */
using System;

using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.kpi.domain.extract;
using alnevan.galnelio.recurrence;

namespace alnevan.galnelio.scheduling.ExtractReport
{
    public class ExtractReportScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Null when no extract definition entity is set; otherwise that entity's Name value.
        /// </summary>
        public string ExtractType => this.ExtractDefinitionEntity?.GetValueText("Name");

        /// <summary>
        /// 0 when the output project entity or its key is missing.
        /// </summary>
        public long OutputProjectId => this.OutputProjectEntity?.Key?.Id ?? 0;

        public long PartitionId { get; set; }

        public RecurrenceFrequency Recurrence { get; set; }

        public DateTime StartTime { get; set; }

        public Entity ExtractDefinitionEntity { get; set; }

        public Entity OutputProjectEntity { get; set; }

        public DateTimeFilterMode DateTimeFilterMode { get; set; }

        public int DayCount { get; set; }

        public DateTime? DataTimeRangeStart { get; set; }

        public DateTime? DataTimeRangeEnd { get; set; }

        public ExtractOutputFormat? OutputFormat { get; set; }

        public string Clients { get; set; }

        public bool IncludeLinkedDomains { get; set; }

        public ExtractReportScheduledItem() 
        {
            this.EntityDef = "alnevan_ExtractScheduling.alnevan_ExtractReportScheduledItem";
        }

        /// <summary>
        /// Both schedules start at StartTime. The recurring schedule gets a step of one day, week
        /// or month, and Yearly becomes a 12-month step. None or any other value drops the
        /// recurring schedule, leaving only the initial one. For a weekly report starting at 14:05,
        /// the recurring schedule gets WeekOffset 1, HourOffset 14, MinuteOffset 5 and
        /// ResetTimeOffset true.
        /// </summary>
        public void ConfigureSchedule()
        {
            this.InitialSchedule = new Schedule
            {
                From = this.StartTime
            };

            this.RecurringSchedule = new Schedule
            {
                From = this.StartTime
            };

            switch (this.Recurrence)
            {
                case RecurrenceFrequency.Daily:
                    this.RecurringSchedule.DayOffset = 1;
                    break;

                case RecurrenceFrequency.Weekly:
                    this.RecurringSchedule.WeekOffset = 1;
                    break;

                case RecurrenceFrequency.Monthly:
                    this.RecurringSchedule.MonthOffset = 1;
                    break;

                case RecurrenceFrequency.Yearly:
                    this.RecurringSchedule.MonthOffset = 12;
                    break;
                case RecurrenceFrequency.None:
                default:
                    this.RecurringSchedule = null;
                    break;
            }

            // The time-of-day offsets are copied only when a recurring schedule survived the
            // switch.
            if (this.RecurringSchedule != null)
            {
                this.RecurringSchedule.HourOffset = this.StartTime.Hour;
                this.RecurringSchedule.MinuteOffset = this.StartTime.Minute;
                this.RecurringSchedule.ResetTimeOffset = true;
            }
        }
    }
}
