using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.recurrence;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
    /// <summary>
    ///     A type that implements a structured means to define a ReportSubscription.
    /// </summary>
    public class ReportSubscription : Propertied
    {
        public ReportSubscription() : base("ReportSubscription")
        {
        }

        /// <summary>
        /// Wraps existing properties. Getters that do not use an OrDefault read need their key to
        /// be present.
        /// </summary>
        public ReportSubscription(PropertyCollection properties) : base(properties)
        {
        }

        public long? Id()
        {
            return Properties.LongOrDefault("Id");
        }

        /// <summary>
        /// The setters take non-nullable values, so a stored Id, OwnerId, ReportEntityId or
        /// ScheduledItemId cannot be set back to null through this API.
        /// </summary>
        public ReportSubscription Id(long id)
        {
            Properties.Long("Id", id);
            return this;
        }

        public long? OwnerId()
        {
            return Properties.LongOrDefault("OwnerId");
        }

        public ReportSubscription OwnerId(long ownerId)
        {
            Properties.Long("OwnerId", ownerId);
            return this;
        }

        public string OwnerLabel()
        {
            return Properties.String("OwnerLabel");
        }

        public ReportSubscription OwnerLabel(string ownerLabel)
        {
            Properties.String("OwnerLabel", ownerLabel);
            return this;
        }

        public bool IsOwner()
        {
            return Properties.Bool("IsOwner");
        }

        public ReportSubscription IsOwner(bool isOwner)
        {
            Properties.Bool("IsOwner", isOwner);
            return this;
        }

        public bool IsEnabled()
        {
            return Properties.Bool("IsEnabled");
        }

        public ReportSubscription IsEnabled(bool isEnabled)
        {
            Properties.Bool("IsEnabled", isEnabled);
            return this;
        }

        /// <summary>
        ///     This Report Subscription's name. It is created by the user when creating the subscription.
        /// </summary>
        public string Name()
        {
            return Properties.String("Name");
        }
        
        public ReportSubscription Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        ///     Specifies the calendar date that the job should start running the report on.
        /// </summary>
        public DateTime BeginDate()
        {
            return Properties.Date("BeginDate");
        }
        
        public ReportSubscription BeginDate(DateTime beginDate)
        {
            Properties.Date("BeginDate", beginDate);
            return this;
        }

        /// <summary>
        ///     Specifies the calendar date that the job should stop running the report on.
        /// </summary>
        public DateTime EndDate()
        {
            return Properties.Date("EndDate");
        }
        
        public ReportSubscription EndDate(DateTime endDate)
        {
            Properties.Date("EndDate", endDate);
            return this;
        }

        /// <summary>
        ///     Specifies the time in the day that the job should start running on.
        ///     Note that this isn't the time that the job runs, but the time that it becomes active. It is the first time that
        ///     it may be activated to run.
        ///     This time is relative to the timezone of the sub-domain that this is being applied to. 
        /// </summary>
        public DateTime StartTime()
        {
            return Properties.DateTime("StartTime");
        }
        
        public ReportSubscription StartTime(DateTime startTime)
        {
            Properties.DateTime("StartTime", startTime);
            return this;
        }

        /// <summary>
        /// Null until a run time has been stored.
        /// </summary>
        public DateTime? LastRunDateTime()
        {
            return Properties.DateTimeOrDefault("LastRunDateTime");
        }
        
        public ReportSubscription LastRunDateTime(DateTime lastRunDateTime)
        {
            Properties.DateTime("LastRunDateTime", lastRunDateTime);
            return this;
        }

        public string LastRunStatus()
        {
            return Properties.String("LastRunStatus");
        }
        
        public ReportSubscription LastRunStatus(string lastRunStatus)
        {
            Properties.String("LastRunStatus", lastRunStatus);
            return this;
        }

        public DateTime? NextRunDateTime()
        {
            return Properties.DateTimeOrDefault("NextRunDateTime");
        }
        
        public ReportSubscription NextRunDateTime(DateTime nextRunDateTime)
        {
            Properties.DateTime("NextRunDateTime", nextRunDateTime);
            return this;
        }

        /// <summary>
        ///     This specifies the Recurrence Frequency. It can be one if 3 values.<br />
        ///     Daily (RecurrenceFrequency.Daily) - The Report will be run every day.<br />
        ///     Weekly (RecurrenceFrequency.Weekly) - The Report will be run every week.<br />
        ///     Monthly (RecurrenceFrequency.Monthly) - The Report will be run every month.<br />
        /// </summary>
        public RecurrenceFrequency Frequency()
        {
            return Properties.Enum<RecurrenceFrequency>("Frequency");
        }
        
        public ReportSubscription Frequency(RecurrenceFrequency frequency)
        {
            Properties.Enum("Frequency", frequency);
            return this;
        }

        /// <summary>
        ///     This specifies the Recurrence Interval that works in conjunction with the Frequency above. <br />
        ///     This combined with the Frequency can make up these Frequency types. <br />
        ///     Every X days - Daily Frequency with an Interval of X
        ///     Every X weeks - Weekly Frequency with an Interval of x
        ///     Every X months - Monthly Frequency with an Interval of X
        /// </summary>
        public int Interval()
        {
            return Properties.Int("Interval");
        }
        
        public ReportSubscription Interval(int interval)
        {
            Properties.Int("Interval", interval);
            return this;
        }
        
        /// <summary>
        ///     This option is only valid when FREQUENCY = Weekly. <br/>
        ///     This specifies the flag to run on the Sunday of every week. <br/>
        ///     ***Important: You need to specify at least one day of the week. You can have
        ///     multiple days of the week based on your requirements.
        /// </summary>
        public bool ByDaySunday()
        {
            return Properties.Bool("ByDaySunday");
        }
        
        public ReportSubscription ByDaySunday(bool value)
        {
            Properties.Bool("ByDaySunday", value);
            return this;
        }

        public bool ByDayMonday()
        {
            return Properties.Bool("ByDayMonday");
        }
        
        public ReportSubscription ByDayMonday(bool value)
        {
            Properties.Bool("ByDayMonday", value);
            return this;
        }

        public bool ByDayTuesday()
        {
            return Properties.Bool("ByDayTuesday");
        }
        
        public ReportSubscription ByDayTuesday(bool value)
        {
            Properties.Bool("ByDayTuesday", value);
            return this;
        }

        public bool ByDayWednesday()
        {
            return Properties.Bool("ByDayWednesday");
        }
        
        public ReportSubscription ByDayWednesday(bool value)
        {
            Properties.Bool("ByDayWednesday", value);
            return this;
        }

        public bool ByDayThursday()
        {
            return Properties.Bool("ByDayThursday");
        }
        
        public ReportSubscription ByDayThursday(bool value)
        {
            Properties.Bool("ByDayThursday", value);
            return this;
        }

        public bool ByDayFriday()
        {
            return Properties.Bool("ByDayFriday");
        }
        
        public ReportSubscription ByDayFriday(bool value)
        {
            Properties.Bool("ByDayFriday", value);
            return this;
        }

        public bool ByDaySaturday()
        {
            return Properties.Bool("ByDaySaturday");
        }
        
        public ReportSubscription ByDaySaturday(bool value)
        {
            Properties.Bool("ByDaySaturday", value);
            return this;
        }

        /// <summary>
        /// Stored on its own and not checked against the other recurrence settings.
        /// </summary>
        public bool FixedDay()
        {
            return Properties.Bool("FixedDay");
        }
        
        public ReportSubscription FixedDay(bool value)
        {
            Properties.Bool("FixedDay", value);
            return this;
        }

        /// <summary>
        ///     This property is used with RECURRENCE_FREQUENCY.MONTH.<br />
        ///     This property allows you to specify what day of the month you'd
        ///     like to report to run. For example, to run the report on the 15th day of every month,
        ///     set this property to 15.
        /// </summary>
        public int? ByMonthDay()
        {
            return Properties.IntOrDefault("ByMonthDay");
        }
        
        public ReportSubscription ByMonthDay(int byMonthDay)
        {
            Properties.Int("ByMonthDay", byMonthDay);
            return this;
        }

        public RecurrenceWeekFrequency WeekFrequency()
        {
            // These enum reads fall back to None when the key is absent. Frequency has no such
            // default.
            return Properties.EnumOrDefault("WeekFrequency",RecurrenceWeekFrequency.None);
        }
        
        public ReportSubscription WeekFrequency(RecurrenceWeekFrequency weekFrequency)
        {
            Properties.Enum("WeekFrequency", weekFrequency);
            return this;
        }

        public RecurrenceDayOfWeek DayOfWeek()
        {
            return Properties.EnumOrDefault("DayOfWeek",RecurrenceDayOfWeek.None);
        }
        
        public ReportSubscription DayOfWeek(RecurrenceDayOfWeek dayOfWeek)
        {
            Properties.Enum("DayOfWeek", dayOfWeek);
            return this;
        }

        public RecurrenceMonth MonthOfYear()
        {
            return Properties.EnumOrDefault("MonthOfYear",RecurrenceMonth.None);
        }
        
        public ReportSubscription MonthOfYear(RecurrenceMonth monthOfYear)
        {
            Properties.Enum("MonthOfYear", monthOfYear);
            return this;
        }

        /// <summary>
        ///     This property is the 'Structure Core Data maintaining' Partition for the user creating the
        ///     subscription.
        ///     The Report Manager Scanner should load schedule items for these partition locations.
        /// </summary>
        public long PartitionId()
        {
            return Properties.Long("PartitionId");
        }
        
        public ReportSubscription PartitionId(long partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public long? ReportEntityId()
        {
            return Properties.LongOrDefault("ReportEntityId");
        }
        
        public ReportSubscription ReportEntityId(long reportEntityId)
        {
            Properties.Long("ReportEntityId", reportEntityId);
            return this;
        }
        
        /// <summary>
        ///     This property is the Report Name.
        ///     Ex: Manage Unread Messages
        /// </summary>
        public string ReportName()
        {
            return Properties.String("ReportName");
        }

        /// <summary>
        ///     This property is the Report Name.
        ///     Ex: Manage Unread Messages
        /// </summary>
        public ReportSubscription ReportName(string reportName)
        {
            Properties.String("ReportName", reportName);
            return this;
        }

        /// <summary>
        ///     This property is the Hub Definition used to define the structured core data report. This property will typically be
        ///     defined when queried directly by the Report Manager. In other words, this is the fully qualified structured core data
        ///     name to locate the report definition.
        ///     Ex: retEarningReportSCD
        /// </summary>
        public string HubDef()
        {
            return Properties.String("HubDef");
        }
        
        public ReportSubscription HubDef(string hubDef)
        {
            Properties.String("HubDef", hubDef);
            return this;
        }

        /// <summary>
        ///     This property allows the owner to specify the Render Format. This
        ///     specifies how the report should be written to the output on completion.
        ///     PDF - Renders the report as a PDF
        ///     Excel - Renders the report as an Excel file
        /// </summary>
        public ReportRenderFormat RenderFormat()
        {
            return Properties.EnumOrDefault("RenderFormat",ReportRenderFormat.Default);
        }
        
        public ReportSubscription RenderFormat(ReportRenderFormat renderFormat)
        {
            Properties.Enum("RenderFormat", renderFormat);
            return this;
        }

        /// <summary>
        ///     This property allows the owner to specify the Delivery Method. This
        ///     specifies how the report should be saved to the output on completion.
        ///     E-mail - The output should be e-mailed using one of the 3 e-mail properties below
        ///     FileSystem - The output should be saved to a shared file system
        ///     SCD - The output should be saved as an SCD to the defined folder
        /// </summary>
        public ReportDeliveryMethod DeliveryMethod()
        {
            return Properties.EnumOrDefault("DeliveryMethod",ReportDeliveryMethod.Default);
        }
        
        public ReportSubscription DeliveryMethod(ReportDeliveryMethod deliveryMethod)
        {
            Properties.Enum("DeliveryMethod", deliveryMethod);
            return this;
        }

        public string FormattingCultureCode()
        {
            return Properties.String("FormattingCultureCode");
        }
        
        public ReportSubscription FormattingCultureCode(string formattingCultureCode)
        {
            Properties.String("FormattingCultureCode", formattingCultureCode);
            return this;
        }

        /// <summary>
        ///     This property specifies the folder that the generated file should be written to in
        ///     SCD format.
        ///     This property is only valid when
        ///     DeliveryMethod = ReportDeliveryMethod.SCD
        /// </summary>
        public ReportSubscription ReportDeliveryFolderEntityData(EntityData entityData)
        {
            Properties.EntityDatas(Names.FolderEntityData, Names.FolderEntityDataPack, new[] { entityData });
            return this;
        }

        /// <summary>
        ///     This property specifies the folder that the generated file should be written to in
        ///     SCD format.
        ///     This property is only valid when
        ///     DeliveryMethod = ReportDeliveryMethod.SCD
        /// </summary>
        public EntityData ReportDeliveryFolderEntityData()
        {
            // Only the first stored folder is returned. The setter always writes a single-item
            // array.
            var entityDatas = Properties.EntityDatas(Names.FolderEntityData, Names.FolderEntityDataPack);
            if (entityDatas != null)
            {
                return entityDatas.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// This property specifies the ReportDefinition.DataSourceType.<br/>
        /// It is used to determine where, and how, the Report Manager needs to retrieve the report data.
        /// </summary>
        /// <remarks>
        /// If this value does not exist, a value of Legacy is assumed.
        /// </remarks>
        public string DataSourceType()
        {
            // A missing value reads as "Legacy". An empty string is returned as it is.
            return Properties.String("DataSourceType") ?? "Legacy";
        }

        /// <summary>
        /// This property specifies the ReportDefinition.DataSourceType.<br/>
        /// It is used to determine where, and how, the Report Manager needs to retrieve the report data.
        /// </summary>
        public ReportSubscription DataSourceType(string dataSourceType)
        {
            Properties.String("DataSourceType", dataSourceType);
            return this;
        }

        /// <summary>
        /// This property specifies serialized AdditionalCriteria used to narrow down the scope of the scheduled report.
        /// </summary>
        public string AdditionalCriteriaXml()
        {
            return Properties.String("AdditionalCriteriaXml");
        }

        /// <summary>
        /// This property specifies serialized AdditionalCriteria used to narrow down the scope of the scheduled report.
        /// </summary>
        public ReportSubscription AdditionalCriteriaXml(string xml)
        {
            Properties.String("AdditionalCriteriaXml", xml);
            return this;
        }

        /// <summary>
        /// This property specifies the serialized InteractiveReportParameters the user entered when creating the scheduled report.
        /// </summary>
        public string InteractiveParametersXml()
        {
            return Properties.String("InteractiveParametersXml");
        }

        /// <summary>
        /// This property specifies the serialized InteractiveReportParameters the user entered when creating the scheduled report.
        /// </summary>
        public ReportSubscription InteractiveParametersXml(string xml)
        {
            Properties.String("InteractiveParametersXml", xml);
            return this;
        }

        /// <summary>
        /// This property specifies the serialized ReportPartitionSelection the report should run with.
        /// </summary>
        public string ReportPartitionSelection()
        {
            return Properties.String("ReportPartitionSelection");
        }

        /// <summary>
        /// This property specifies the serialized ReportPartitionSelection the report should run with.
        /// </summary>
        public ReportSubscription ReportPartitionSelection(string xml)
        {
            Properties.String("ReportPartitionSelection", xml);
            return this;
        }


        /// <summary>
        /// This property specifies the entity data SCD of the InteractiveReportParameters the user entered when creating the scheduled report.
        /// </summary>
        public ReportSubscription InteractiveParamEntityData(EntityData entityData)
        {
            Properties.EntityDatas(Names.InteractiveParamEntityData, Names.InteractiveParamEntityDataPack, new[] { entityData });
            return this;
        }

        /// <summary>
        /// This property specifies the entity data SCD of the InteractiveReportParameters the user entered when creating the scheduled report.
        /// </summary>
        public EntityData InteractiveParamEntityData()
        {
            // Only the first entry is returned, to match the single-item array the setter writes.
            var entityDatas = Properties.EntityDatas(Names.InteractiveParamEntityData, Names.InteractiveParamEntityDataPack);
            if (entityDatas != null)
            {
                return entityDatas.FirstOrDefault();
            }
            return null;
        }
        
        /// <summary>
        /// The flag passed to Strings must match the one the setter uses, since both read and write
        /// the same list.
        /// </summary>
        public IEnumerable<string> EmailRecipients()
        {
            return Properties.Strings("EmailRecipients", true);
        }
        
        /// <summary>
        /// This property specifies the list of emails for the recipients
        /// </summary>
        public ReportSubscription EmailRecipients(IEnumerable<string> emailRecipients)
        {
            Properties.Strings("EmailRecipients", emailRecipients, true);
            return this;
        }

        /// <summary>
        ///     This property details the recipients that should receive the completed report output.
        ///     A recipient must derive from EntityDerived.Entity.Party.EntityDerived
        /// </summary>
        public ReportSubscription Recipients(EntityData[] entityDatas)
        {
            Properties.EntityDatas(Names.RecipientsEntityData,Names.RecipientsEntityDataPack, entityDatas);
            return this;
        }

        /// <summary>
        ///     This property details the recipients that should receive the completed report output.
        ///     A recipient must derive from EntityDerived.Entity.Party.EntityDerived
        /// </summary>
        public EntityData[] Recipients()
        {
            // The array may be null when no recipients are stored.
            return Properties.EntityDatas(Names.RecipientsEntityData,Names.RecipientsEntityDataPack);
        }

        public long? ScheduledItemId()
        {
            return Properties.LongOrDefault("ScheduledItemId");
        }

        public ReportSubscription ScheduledItemId(long scheduledItemId)
        {
            Properties.Long("ScheduledItemId", scheduledItemId);
            return this;
        }

        /// <summary>
        /// Keys for entity data are stored in pairs, with the data and its pack under separate
        /// keys.
        /// </summary>
        private static class Names
        {
            public const string RecipientsEntityData = "RecipientsEntityData";
            public const string RecipientsEntityDataPack = "RecipientsEntityDataPack";
            public const string FolderEntityData = "FolderEntityData";
            public const string FolderEntityDataPack = "FolderEntityDataPack";
            public const string InteractiveParamEntityData = "InteractiveParamEntityData";
            public const string InteractiveParamEntityDataPack = "InteractiveParamEntityDataPack";
        }
    }
}
