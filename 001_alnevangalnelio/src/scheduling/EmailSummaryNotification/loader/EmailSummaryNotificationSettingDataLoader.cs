/*
 * Converts EmailSummaryNotificationSettingData to and from XML through the LoaderBase hooks, with
 * one EmailSummaryNotificationSetting element per record inside an
 * EmailSummaryNotificationSettings list. Both directions take their names from the same Xml
 * constants, so a renamed constant stays consistent for reading and writing. The two nullable run
 * times stay null across a round trip: writing omits them when null, and reading maps a missing
 * value to DateTime.MinValue and then back to null.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.account;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.scheduling.ExtractReport;

namespace alnevan.galnelio.scheduling.EmailSummaryNotification.loader
{
    public class EmailSummaryNotificationSettingDataLoader : LoaderBase<EmailSummaryNotificationSettingData>
    {
        /// <summary>
        /// Element and attribute names for the XML form. Renaming one changes the name used for
        /// both reading and writing, so XML produced under the old name is no longer matched.
        /// </summary>
        class Xml
        {
            #region Element Names
            public const string EmailSummaryNotificationSetting = "EmailSummaryNotificationSetting";
            public const string EmailSummaryNotificationSettings = "EmailSummaryNotificationSettings";
            #endregion

            #region Attribute Names
            public const string AccountSettingId = "AccountSettingId";
            public const string DomainId = "DomainId";
            public const string ShardId = "ShardId";
            public const string AccountId = "AccountId";
            public const string EmailSummaryLastRunStatus = "EmailSummaryLastRunStatus";
            public const string EmailSummaryLastRunDateTime = "EmailSummaryLastRunDateTime";
            public const string EmailSummaryLastRunDetails = "EmailSummaryLastRunDetails";
            public const string EmailSummaryNextRunDateTime = "EmailSummaryNextRunDateTime";
            public const string SummaryFrequency = "SummaryFrequency";
            public const string SendSummaryWhenNoNewMessageOrOpenTasks = "SendSummaryWhenNoNewMessageOrOpenTasks";
            public const string SummaryDayUtc = "SummaryDayUtc";
            public const string SummaryTimeUtc = "SummaryTimeUtc";
            public const string CalculatedTimeUtc = "CalculatedTimeUtc";
            #endregion
        }

        /// <summary>
        /// Passes the singular and plural element names to LoaderBase.
        /// </summary>
        public EmailSummaryNotificationSettingDataLoader() :
            base(Xml.EmailSummaryNotificationSetting, Xml.EmailSummaryNotificationSettings)
        {
        }

        /// <summary>
        /// Fills an already created setting object from its XML element. SummaryFrequency falls
        /// back to Daily and SummaryDayUtc to Friday, the defaults passed to GetEnum.
        /// </summary>
        protected override void createFromXml(XElement appResourceXml, EmailSummaryNotificationSettingData appResource)
        {
            appResource.AccountSettingId = appResourceXml.GetLong(Xml.AccountSettingId);
            appResource.DomainId = appResourceXml.GetLong(Xml.DomainId);
            appResource.ShardId = appResourceXml.GetLong(Xml.ShardId);
            appResource.AccountId = appResourceXml.GetLong(Xml.AccountId);
            appResource.EmailSummaryLastRunStatus = appResourceXml.GetString(Xml.EmailSummaryLastRunStatus);
            appResource.EmailSummaryLastRunDetails = appResourceXml.GetString(Xml.EmailSummaryLastRunDetails);
			appResource.SummaryFrequency = appResourceXml.GetEnum<EmailFrequency>(Xml.SummaryFrequency, EmailFrequency.Daily);
			appResource.SendSummaryWhenNoNewMessageOrOpenTasks = appResourceXml.GetBool(Xml.SendSummaryWhenNoNewMessageOrOpenTasks);
            appResource.SummaryDayUtc = appResourceXml.GetEnum<DayOfWeek>(Xml.SummaryDayUtc, DayOfWeek.Friday);
			appResource.SummaryTimeUtc = appResourceXml.GetDateTime(Xml.SummaryTimeUtc);
            appResource.CalculatedTimeUtc = appResourceXml.GetDateTime(Xml.CalculatedTimeUtc);

            // DateTime.MinValue is the default for a missing last run time so the next check can
            // turn it into null; a stored value that is itself MinValue also becomes null.
            appResource.EmailSummaryLastRunDateTime = appResourceXml.GetDateTime(Xml.EmailSummaryLastRunDateTime, DateTime.MinValue);
            if (appResource.EmailSummaryLastRunDateTime is not null && appResource.EmailSummaryLastRunDateTime == DateTime.MinValue)
                appResource.EmailSummaryLastRunDateTime = null;

            // NOTE: This is the next run time for the individual user, not for scanner.
            appResource.EmailSummaryNextRunDateTime = appResourceXml.GetDateTime(Xml.EmailSummaryNextRunDateTime, DateTime.MinValue);
            // Same MinValue-to-null mapping as for the last run time above.
            if (appResource.EmailSummaryNextRunDateTime is not null && appResource.EmailSummaryNextRunDateTime == DateTime.MinValue)
                appResource.EmailSummaryNextRunDateTime = null;
        }

        /// <summary>
        /// Writes every field back. The two nullable run times are written only when they have a
        /// value, which is what lets createFromXml read them back as null.
        /// </summary>
        protected override void createXml(EmailSummaryNotificationSettingData appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue(Xml.AccountSettingId, appResource.AccountSettingId);
            appResourceXml.SetValue(Xml.DomainId, appResource.DomainId);
            appResourceXml.SetValue(Xml.ShardId, appResource.ShardId);
            appResourceXml.SetValue(Xml.AccountId, appResource.AccountId);
            appResourceXml.SetValue(Xml.EmailSummaryLastRunStatus, appResource.EmailSummaryLastRunStatus);

            if (appResource.EmailSummaryLastRunDateTime.HasValue)
                appResourceXml.SetValue(Xml.EmailSummaryLastRunDateTime, appResource.EmailSummaryLastRunDateTime);

            appResourceXml.SetValue(Xml.EmailSummaryLastRunDetails, appResource.EmailSummaryLastRunDetails);

            if (appResource.EmailSummaryNextRunDateTime.HasValue)
                appResourceXml.SetValue(Xml.EmailSummaryNextRunDateTime, appResource.EmailSummaryNextRunDateTime);

            appResourceXml.SetValue(Xml.SummaryFrequency, appResource.SummaryFrequency);
            appResourceXml.SetValue(Xml.SendSummaryWhenNoNewMessageOrOpenTasks, appResource.SendSummaryWhenNoNewMessageOrOpenTasks);
            appResourceXml.SetValue(Xml.SummaryDayUtc, appResource.SummaryDayUtc);
            appResourceXml.SetValue(Xml.SummaryTimeUtc, appResource.SummaryTimeUtc);
			appResourceXml.SetValue(Xml.CalculatedTimeUtc, appResource.CalculatedTimeUtc);
		}
    }
}
