/*
 * Wraps an EntityData record and exposes its recertification settings as typed properties. Each
 * getter and setter reads or writes a named field of that record, so the model keeps no values of
 * its own and every change goes into the wrapped entity. Dates come back as nullable values and
 * the flags as defaulted booleans. The reminder day is kept as text and parsed on each read. The
 * approver and responsible-party lists are replaced as a whole on write.
 */
using alnevan.galnelio.hub.entity;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.recertification
{
    public class RecertificationSettingsModel
    {
        /// <summary>
        /// Because this is a const, its value of 30 is compiled into any caller that uses it.
        /// </summary>
        public const int REMINDER_NOTIFICATION_TIME_INTERVAL_MINUTES = 30;

        private EntityData _entityData;
        public RecertificationSettingsModel(EntityData entityData)
        {
            _entityData = entityData;
        }

        public Int64 Id => _entityData.Id();

        public DateTime? LastCertifiedBeforeDate
        {
            get => _entityData.DateTimeOrNull("LastCertifiedBeforeDate");
            set => _entityData.DateTime("LastCertifiedBeforeDate", value);
        }

        public DateTime? EndUserTaskDueDate
        {
            get => _entityData.DateTimeOrNull("EndUserTaskDueDate");
            set => _entityData.DateTime("EndUserTaskDueDate", value);
        }

        public DateTime? ApproverTaskDueDate
        {
            get => _entityData.DateTimeOrNull("ApproverTaskDueDate");
            set => _entityData.DateTime("ApproverTaskDueDate", value);
        }

        public DateTime? AccountRemovalDate
        {
            get => _entityData.DateTimeOrNull("AccountRemovalDate");
            set => _entityData.DateTime("AccountRemovalDate", value);
        }

        //REMINDERS

        public bool RecurringReminderEnabled
        {
            // false is the default handed to BooleanOrDefault, and the other enabled flags and the
            // two task-closed flags pass the same default.
            get => _entityData.BooleanOrDefault("RecurringReminderEnabled", false);
            set => _entityData.Boolean("RecurringReminderEnabled", value);
        }

        public string RecurringReminderFrequency
        {
            get => _entityData.String("RecurringReminderFrequency");
            set => _entityData.String("RecurringReminderFrequency", value);
        }

        public DayOfWeek? RecurringReminderDay
        {
            get
            {
                // The day is stored as the enum's name, so DayOfWeek.Monday is written as
                // "Monday". Any text that EnumHelper fails to parse gives null rather than a
                // default day.
                string v = _entityData.String("RecurringReminderDay");
                if (EnumHelper<DayOfWeek>.TryParse(v, out var day))
                {
                    return day;
                }

                return null;
            }
            set
            {
                // A null day clears the field through Empty instead of storing any text.
                if (value == null)
                {
                    _entityData.Empty("RecurringReminderDay");
                }
                else
                {
                    _entityData.String("RecurringReminderDay", value.ToString());
                }
                
            }
        }

        /// <summary>
        /// Nothing here converts or checks DateTimeKind, so the value is stored exactly as the
        /// caller gives it.
        /// </summary>
        public DateTime? RecurringReminderTimeUtc
        {
            get => _entityData.DateTimeOrNull("RecurringReminderTimeUtc");
            set => _entityData.DateTime("RecurringReminderTimeUtc", value);
        }

        public bool FinalReminderEnabled
        {
            get => _entityData.BooleanOrDefault("FinalReminderEnabled", false);
            set => _entityData.Boolean("FinalReminderEnabled", value);
        }

        public int? FinalReminderDays
        {
            get
            {
                var v = _entityData.IntegerOrNull("FinalReminderDays");
                return (v != null) ? (int?)v : null;
            }
            set => _entityData.Integer("FinalReminderDays", value);
        }

        public bool AdditionalAcknowledgementEnabled
        {
            get => _entityData.BooleanOrDefault("AdditionalAcknowledgementEnabled", false);
            set => _entityData.Boolean("AdditionalAcknowledgementEnabled", value);
        }

        public IEnumerable<EntityData> ContingencyApprover
        {
            // The setter copies the sequence to an array and replaces all existing entries, so the
            // assigned value must not be null, because ToArray throws on null.
            get => _entityData.Entities("ContingencyApprover");
            set => _entityData.Replace("ContingencyApprover", value.ToArray());
        }

        public IEnumerable<EntityData> ResponsibleParty
        {
            get => _entityData.Entities("ResponsibleParty");
            set => _entityData.Replace("ResponsibleParty", value.ToArray());
        }

        public string AdditionalAcknowledgementText
        {
            get => _entityData.String("AdditionalAcknowledgementText");
            set => _entityData.String("AdditionalAcknowledgementText", value);
        }

        /// <summary>
        /// Like the due dates above, these timestamps read as nullable DateTime and hand the value
        /// to the DateTime setter unchanged.
        /// </summary>
        public DateTime? LastReminderSentDateTime
        {
            get => _entityData.DateTimeOrNull("LastReminderSentDateTime");
            set => _entityData.DateTime("LastReminderSentDateTime", value);
        }

        public DateTime? FinalReminderSentDateTime
        {
            get => _entityData.DateTimeOrNull("FinalReminderSentDateTime");
            set => _entityData.DateTime("FinalReminderSentDateTime", value);
        }

        public DateTime? FinalUserReminderSentDateTime
        {
            get => _entityData.DateTimeOrNull("FinalUserReminderSentDateTime");
            set => _entityData.DateTime("FinalUserReminderSentDateTime", value);
        }

        public DateTime? FinalApproverReminderSentDateTime
        {
            get => _entityData.DateTimeOrNull("FinalApproverReminderSentDateTime");
            set => _entityData.DateTime("FinalApproverReminderSentDateTime", value);
        }

        public DateTime? NextRecurringReminderDateTime
        {
            get => _entityData.DateTimeOrNull("NextRecurringReminderDateTime");
            set => _entityData.DateTime("NextRecurringReminderDateTime", value);
        }

        public bool? ApproverTasksClosed
        {
            get => _entityData.BooleanOrDefault("ApproverTasksClosed", false);
            set => _entityData.Boolean("ApproverTasksClosed", value);
        }

        public bool? EndUserTasksClosed
        {
            get => _entityData.BooleanOrDefault("EndUserTasksClosed", false);
            set => _entityData.Boolean("EndUserTasksClosed", value);
        }

    }
}
