/*
 * Plain model of an account's email notification settings: copying messages to email, immediate
 * sending or a summary with frequency, local and UTC day and UTC time, and a last-modified stamp;
 * nullable summary fields allow no schedule; constants hold a thirty-minute interval and three
 * status strings.
 */
using System;

namespace alnevan.galnelio.account
{
    public class AccountSettingModel
    {
        public const int EMAIL_NOTIFICATOIN_TIME_INTERVAL_MINUTES = 30;
        public const string STATUS_SUCCESS = "Success";
        public const string STATUS_FAILURE = "Failure";
        public const string STATUS_SKIPPED = "Skipped";

        public long Id { get; set; }
        public long AccountId { get; set; }
        public bool SendCopiesOfMessageToEmail { get; set; }
        public bool SendToEmailImmediately { get; set; }
        public bool SendToEmailSummary { get; set; }
        public int? SummaryFrequency { get; set; }
        public DayOfWeek? SummaryDay { get; set; }
        public DayOfWeek? SummaryDayUtc { get; set; }
        public DateTime? SummaryTimeUtc { get; set; }
        public bool SendSummaryWhenNoNewMessageOrOpenTasks { get; set; }
        public DateTime LastModifiedDateTime { get; set; }
    }
}
