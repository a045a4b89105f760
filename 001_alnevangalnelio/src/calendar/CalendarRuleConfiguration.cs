/*
 * A calendar rule stored entirely in a PropertyCollection. Each value has a getter and a fluent
 * setter over a key from Names, and the setters return this for chaining. The getters supply
 * defaults when a key is missing: -1 for Id, Exception for RuleType, null for the partition and
 * domain ids, and false for the flags. Date has no default. The static Create lets
 * PropertiedCollection wrap stored property sets as rules.
 */
namespace alnevan.galnelio.calendar
{
    using alnevan.galnelio.kpi.domain.admin.calendar;
    using alnevan.galnelio.property;
    using System;

    public class CalendarRuleConfiguration : Propertied
    {
        /// <summary>
        /// A missing Id reads as -1, which IsNew treats as a rule that has not been saved yet.
        /// </summary>
        public long Id() => Properties.LongOrDefault(Names.Id, -1L) ?? -1L;

        public CalendarRuleConfiguration Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public string Description() => Properties.String(Names.Description);

        public CalendarRuleConfiguration Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }

        public CalendarRuleType RuleType() => Properties.EnumOrDefault<CalendarRuleType>(Names.RuleType, CalendarRuleType.Exception);

        public CalendarRuleConfiguration RuleType(CalendarRuleType ruleType)
        {
            Properties.Enum(Names.RuleType, ruleType);
            return this;
        }

        /// <summary>
        /// Unlike Id, a missing PartitionId or DomainId stays null rather than taking a sentinel
        /// value.
        /// </summary>
        public long? PartitionId() => Properties.LongOrDefault(Names.PartitionId, null);

        public CalendarRuleConfiguration PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public long? DomainId() => Properties.LongOrDefault(Names.DomainId, null);

        public CalendarRuleConfiguration DomainId(long? domainId)
        {
            Properties.Long(Names.DomainId, domainId);
            return this;
        }

        public bool IsActive() => Properties.BoolOrDefault(Names.IsActive, false).Value;

        public CalendarRuleConfiguration IsActive(bool isActive)
        {
            Properties.Bool(Names.IsActive, isActive);
            return this;
        }

        /// <summary>
        /// Date must be set first. With no stored date, the null default makes .Value throw
        /// InvalidOperationException.
        /// </summary>
        public DateTime Date() => Properties.DateTimeOrDefault(Names.Date, default(DateTime?)).Value;

        public CalendarRuleConfiguration Date(DateTime date)
        {
            Properties.DateTime(Names.Date, date);
            return this;
        }

        public bool IsOfficeClosed() => Properties.BoolOrDefault(Names.IsOfficeClosed, false).Value;

        public CalendarRuleConfiguration IsOfficeClosed(bool isOfficeClosed)
        {
            Properties.Bool(Names.IsOfficeClosed, isOfficeClosed);
            return this;
        }

        public bool IsJobSiteClosed() => Properties.BoolOrDefault(Names.IsJobSiteClosed, false).Value;

        public CalendarRuleConfiguration IsJobSiteClosed(bool isJobSiteClosed)
        {
            Properties.Bool(Names.IsJobSiteClosed, isJobSiteClosed);
            return this;
        }

        /// <summary>
        /// True only while Id is absent or was explicitly set to -1.
        /// </summary>
        public bool IsNew() => Id() == -1;

        public CalendarRuleConfiguration() 
            : base(Names.CalendarRuleConfiguration)
        {
        }

        public CalendarRuleConfiguration(PropertyCollection properties) 
            : base(properties)
        {
        }

        /// <summary>
        /// The factory handed to CalendarRulesCollection, so each stored property set is wrapped as
        /// a rule.
        /// </summary>
        internal static CalendarRuleConfiguration Create(PropertyCollection properties) => new CalendarRuleConfiguration(properties);

        /// <summary>
        /// The property keys. Renaming any of them changes where values are stored and breaks
        /// reading previously saved rules.
        /// </summary>
        internal class Names
        {
            public const string CalendarRuleConfiguration = "CalendarRuleConfiguration";
            public const string PartitionId = "PartitionId";
            public const string Id = "Id";
            public const string DomainId = "DomainId";
            public const string IsActive = "IsActive";
            public const string RuleType = "RuleType";
            public const string Date = "Date";
            public const string Description = "Description";
            public const string IsOfficeClosed = "IsOfficeClosed";
            public const string IsJobSiteClosed = "IsJobSiteClosed";
        }
    }
}
