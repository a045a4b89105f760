/*
 * Holds one calendar's settings (ids, an active flag, and office-day and job-site-day toggles with
 * their selection strings) as keyed values in the property collection inherited from Propertied.
 * Each setter returns the same instance, so calls can be chained. The two rule lists are child
 * property collections stored under "Rules" and "RulesCommon". Their wrappers are created lazily,
 * either by the first add or by onPropertiesSet when loaded properties already contain them. Empty
 * builds a default instance that counts as both new and inherited.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.calendar
{
    public class CalendarConfiguration : Propertied
    {
        /// <summary>
        /// An Id of -1 marks a configuration with no assigned id; IsNew compares against this
        /// value.
        /// </summary>
        public const long DEFAULT_ID = -1;
        /// <summary>
        /// A PartitionId of -1 marks a configuration tied to no partition, and IsInherited returns
        /// true for it whatever partition is asked about.
        /// </summary>
        public const long INHERITED_PARTITION_ID = -1;
        /// <summary>
        /// Stays null until a rule is added or loaded properties contain "Rules"; until then
        /// Rules() returns the shared empty list.
        /// </summary>
        private CalendarRulesCollection _rules;
        private CalendarRulesCommonCollection _rulesCommon;

        /// <summary>
        /// Getters and setters must use the same key, or a value written by one is never seen by
        /// the other.
        /// </summary>
        private static class Names
        {
            public const string CalendarConfiguration = "CalendarConfiguration";
            public const string Rules = "Rules";
            public const string RulesCommon = "RulesCommon";
            public const string Id = "Id";
            public const string DomainId = "DomainId";
            public const string PartitionId = "PartitionId";
            public const string IsActive = "IsActive";
            public const string OfficeDaysEnabled = "OfficeDaysEnabled";
            public const string OfficeDaysSelection = "OfficeDaysSelection";
            public const string JobSiteDaysEnabled = "JobSiteDaysEnabled";
            public const string JobSiteDaysSelection = "JobSiteDaysSelection";
        }

        public long? Id()
        {
            return Properties.LongOrDefault(Names.Id);
        }

        public CalendarConfiguration Id(long? id)
        {
            Properties.Long(Names.Id, id);

            return this;
        }

        public long? DomainId()
        {
            return Properties.LongOrDefault(Names.DomainId);
        }

        public CalendarConfiguration DomainId(long? domainId)
        {
            Properties.Long(Names.DomainId, domainId);

            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public CalendarConfiguration PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);

            return this;
        }

        public bool IsActive()
        {
            // The false argument is the fallback for an absent flag, and the nullable result is
            // unwrapped with .Value.
            return Properties.BoolOrDefault(Names.IsActive, false).Value;
        }

        public CalendarConfiguration IsActive(bool isActive)
        {
            Properties.Bool(Names.IsActive, isActive);

            return this;
        }

        public bool OfficeDaysEnabled()
        {
            return Properties.BoolOrDefault(Names.OfficeDaysEnabled, false).Value;
        }

        public CalendarConfiguration OfficeDaysEnabled(bool officeDaysEnabled)
        {
            Properties.Bool(Names.OfficeDaysEnabled, officeDaysEnabled);

            return this;
        }

        public string OfficeDaysSelection()
        {
            // Returned as stored; Empty sets both selection strings to string.Empty.
            return Properties.String(Names.OfficeDaysSelection);
        }

        public CalendarConfiguration OfficeDaysSelection(string officeDaysSelection)
        {
            Properties.String(Names.OfficeDaysSelection, officeDaysSelection);

            return this;
        }

        public bool JobSiteDaysEnabled()
        {
            return Properties.BoolOrDefault(Names.JobSiteDaysEnabled, false).Value;
        }

        public CalendarConfiguration JobSiteDaysEnabled(bool jobSiteDaysEnabled)
        {
            Properties.Bool(Names.JobSiteDaysEnabled, jobSiteDaysEnabled);

            return this;
        }

        public string JobSiteDaysSelection()
        {
            return Properties.String(Names.JobSiteDaysSelection);
        }

        public CalendarConfiguration JobSiteDaysSelection(string jobSiteDaysSelection)
        {
            Properties.String(Names.JobSiteDaysSelection, jobSiteDaysSelection);

            return this;
        }

        public bool IsNew()
        {
            // Id() is nullable, so an unset Id gives null == -1, which is false. Examples: Id -1
            // gives true, Id 42 gives false, no Id gives false.
            return Id() == DEFAULT_ID;
        }

        public bool IsInherited(long partitionId)
        {
            // Examples: stored 5, asked about 5, gives false. Stored 5, asked about 7, gives true.
            // Stored -1 gives true for any argument. An unset PartitionId is null, and null != 7
            // is true, so an unset partition also counts as inherited.
            return PartitionId() == INHERITED_PARTITION_ID || PartitionId() != partitionId;
        }

        public IOrdered<CalendarRuleConfiguration> Rules()
        {
            return _rules ?? OrderedHelper<CalendarRuleConfiguration>.Empty;
        }

        public CalendarConfiguration Rule(CalendarRuleConfiguration rule)
        {
            // The "Rules" child collection is created before the first Add, so the rule is stored
            // inside this configuration's properties rather than only in memory.
            if (_rules == null) _rules = new CalendarRulesCollection(Properties.New(Names.Rules));

            _rules.Add(rule);
            return this;
        }

        public IOrdered<CalendarRuleCommonConfiguration> RuleCommonConfigurations()
        {
            return _rulesCommon ?? OrderedHelper<CalendarRuleCommonConfiguration>.Empty;
        }

        public CalendarConfiguration RuleCommonConfiguration(CalendarRuleCommonConfiguration ruleCommon)
        {
            // Same lazy creation as Rule, under the "RulesCommon" key.
            if (_rulesCommon == null) _rulesCommon = new CalendarRulesCommonCollection(Properties.New(Names.RulesCommon));

            _rulesCommon.Add(ruleCommon);
            return this;
        }

        public CalendarConfiguration() : base(Names.CalendarConfiguration)
        {
        }

        public CalendarConfiguration(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Rewraps the "Rules" and "RulesCommon" children of the current properties. A missing
        /// child leaves its field unchanged, so a fresh instance keeps falling back to the shared
        /// empty lists.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var rulesProperties = Properties.Properties(Names.Rules);
            if (rulesProperties != null) _rules = new CalendarRulesCollection(rulesProperties);

            var rulesCommonProperties = Properties.Properties(Names.RulesCommon);
            if (rulesCommonProperties != null) _rulesCommon = new CalendarRulesCommonCollection(rulesCommonProperties);
        }

        /// <summary>
        /// Example: Empty(12) gives Id -1 (IsNew true), DomainId 12, PartitionId -1 (IsInherited
        /// true for every partition), IsActive true, both day kinds disabled with empty selections,
        /// and no rules.
        /// </summary>
        public static CalendarConfiguration Empty(long domainId)
        {
            var configuration = new CalendarConfiguration();

            configuration.Id(DEFAULT_ID);
            configuration.DomainId(domainId);
            configuration.PartitionId(INHERITED_PARTITION_ID);
            configuration.IsActive(true);
            configuration.JobSiteDaysEnabled(false);
            configuration.JobSiteDaysSelection(string.Empty);
            configuration.OfficeDaysEnabled(false);
            configuration.OfficeDaysSelection(string.Empty);

            return configuration;
        }
    }
}
