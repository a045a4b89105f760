using alnevan.galnelio.kpi.domain.admin.calendar;
using alnevan.galnelio.property;

namespace alnevan.galnelio.calendar
{
    /// <summary>
    /// Represents common calendar rule configurations
    /// </summary>
    public class CalendarRuleCommonConfiguration : Propertied
    {
        /// <summary>
        /// Represents valid calendar rule common configuration names
        /// </summary>
        internal class Names
        {
            /// <summary>
            /// These are the stored property keys, so changing one renames the property that is
            /// read and written.
            /// </summary>
            public const string CalendarRuleCommonConfiguration = "CalendarRuleCommonConfiguration";
            public const string PartitionId = "PartitionId";
            public const string Id = "Id";
            public const string DomainId = "DomainId";
            public const string IsActive = "IsActive";
            public const string RuleType = "RuleType";
            public const string IsOverridden = "IsOverridden";
        }

        /// <summary>
        /// Gets the data row id
        /// </summary>
        /// <returns></returns>
        public long Id()
        {
            // The default -1 covers an absent Id. The null branch maps any remaining null to -1,
            // so this getter never returns null.
            var id = Properties.LongOrDefault(Names.Id, -1);
            if (id == null)
            {
                return -1;
            }

            return (long)id;
        }

        /// <summary>
        /// Sets the data row id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CalendarRuleCommonConfiguration Id(long id)
        {
            Properties.Long(Names.Id, id);

            return this;
        }

        /// <summary>
        /// Gets the <see cref="CalendarRuleType"/>
        /// </summary>
        /// <returns></returns>
        public CalendarRuleType RuleType()
        {
            // An absent RuleType reads as Exception.
            return Properties.EnumOrDefault<CalendarRuleType>(Names.RuleType, CalendarRuleType.Exception);
        }

        /// <summary>
        /// Sets the <see cref="CalendarRuleType"/>
        /// </summary>
        /// <param name="ruleType"></param>
        /// <returns></returns>
        public CalendarRuleCommonConfiguration RuleType(CalendarRuleType ruleType)
        {
            Properties.Enum(Names.RuleType, ruleType);

            return this;
        }

        /// <summary>
        /// Gets calendar rule partition id
        /// </summary>
        /// <returns></returns>
        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        /// <summary>
        /// Sets calendar rule partition id
        /// </summary>
        /// <param name="partitionId"></param>
        /// <returns></returns>
        public CalendarRuleCommonConfiguration PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);

            return this;
        }

        /// <summary>
        /// Gets calendar rule domain id
        /// </summary>
        /// <returns></returns>
        public long? DomainId()
        {
            return Properties.LongOrDefault(Names.DomainId);
        }

        /// <summary>
        /// Sets calendar rule domain id
        /// </summary>
        /// <param name="domainId"></param>
        /// <returns></returns>
        public CalendarRuleCommonConfiguration DomainId(long? domainId)
        {
            Properties.Long(Names.DomainId, domainId);

            return this;
        }

        /// <summary>
        /// Indicates if the calendar rule configuration is active 
        /// </summary>
        /// <returns></returns>
        public bool IsActive()
        {
            // An absent value reads as false; IsOverridden reads the same way.
            return Properties.BoolOrDefault(Names.IsActive, false).Value;
        }

        /// <summary>
        /// Sets indication of whether the calendar rule configuration is active
        /// </summary>
        /// <returns></returns>
        public CalendarRuleCommonConfiguration IsActive(bool isActive)
        {
            Properties.Bool(Names.IsActive, isActive);

            return this;
        }

        /// <summary>
        /// Indicates if the calendar rule configuration is overridden
        /// </summary>
        /// <returns></returns>
        public bool IsOverridden()
        {
            return Properties.BoolOrDefault(Names.IsOverridden, false).Value;
        }

        /// <summary>
        /// Sets indication of whether the calendar rule configuration is overridden
        /// </summary>
        /// <returns></returns>
        public CalendarRuleCommonConfiguration IsOverridden(bool isOverridden)
        {
            Properties.Bool(Names.IsOverridden, isOverridden);

            return this;
        }

        /// <summary>
        /// Indicates if configuration is new
        /// </summary>
        /// <returns></returns>
        public bool IsNew()
        {
            // Also true for an absent Id, since Id() maps that to -1, unlike
            // CalendarConfiguration.IsNew.
            return Id() == -1;
        }

        /// <summary>
        /// Create a new configuration object
        /// </summary>
        public CalendarRuleCommonConfiguration() : base(Names.CalendarRuleCommonConfiguration)
        {
        }

        /// <summary>
        /// Create a new configuration object from properties
        /// </summary>
        /// <param name="properties"></param>
        public CalendarRuleCommonConfiguration(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Creates a new calendar rule common configuration
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        internal static CalendarRuleCommonConfiguration Create(PropertyCollection properties)
        {
            return new CalendarRuleCommonConfiguration(properties);
        }
    }
}
