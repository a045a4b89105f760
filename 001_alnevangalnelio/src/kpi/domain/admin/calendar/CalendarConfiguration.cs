namespace alnevan.galnelio.kpi.domain.admin.calendar {

    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Calendar Configuration
    /// </summary>
    public class CalendarConfiguration {

        /// <summary>
        /// Default calendar Id for constructors and for new calendar on saving to indicate a sentinel value not in the database
        /// </summary>
        public const long DEFAULT_ID = -1L;

        /// <summary>
        /// Partition Id to indicate this calendar configuration belongs to the domain.
        /// </summary>
        public const long INHERITED_PARTITION_ID = -1L;

        /// <summary>
        /// The identifier
        /// </summary>
        public long Id {
            // DEFAULT_ID (-1) marks a configuration that has not been saved yet; see IsNew.
            get; set;
        }

        /// <summary>
        /// The domain identifier
        /// </summary>
        public long DomainId {
            get; set;
        }

        /// <summary>
        /// The partition identifier
        /// </summary>
        public long PartitionId {
            // INHERITED_PARTITION_ID (-1) means the configuration belongs to the domain rather
            // than a project.
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        public Boolean IsActive {
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [office days enabled].
        /// </summary>
        public Boolean OfficeDaysEnabled {
            get; set;
        }

        /// <summary>
        /// Gets or sets the office days selection.
        /// </summary>
        public String OfficeDaysSelection {
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [job site days enabled].
        /// </summary>
        public Boolean JobSiteDaysEnabled {
            get; set;
        }

        /// <summary>
        /// Gets or sets the job site days selection.
        /// </summary>
        public String JobSiteDaysSelection {
            get; set;
        }

        /// <summary>
        /// Gets or sets the rule common configurations.
        /// </summary>
        public List<CalendarRuleCommonConfiguration> RuleCommonConfigurations {
            get; set;
        } = new List<CalendarRuleCommonConfiguration>();

        /// <summary>
        /// Gets or sets the rules.
        /// </summary>
        public List<CalendarRuleConfiguration> Rules {
            get; set;
        } = new List<CalendarRuleConfiguration>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarConfiguration"/> class.
        /// </summary>
        public CalendarConfiguration() {
          
            // Both selections start as empty strings rather than null, so callers can read them
            // without a null check.
            JobSiteDaysSelection = String.Empty;
            OfficeDaysSelection = String.Empty;
        }

        /// <summary>
        /// Copies scalar fields only. RuleCommonConfigurations and Rules are not copied and keep
        /// the new empty lists from their initializers. A null copyFrom throws
        /// NullReferenceException.
        /// </summary>
        public CalendarConfiguration(CalendarConfiguration copyFrom) {
            Id = copyFrom.Id;
            DomainId = copyFrom.DomainId;
            PartitionId = copyFrom.PartitionId;
            IsActive = copyFrom.IsActive;
            OfficeDaysEnabled = copyFrom.OfficeDaysEnabled;
            OfficeDaysSelection = copyFrom.OfficeDaysSelection;
            JobSiteDaysEnabled = copyFrom.JobSiteDaysEnabled;
            JobSiteDaysSelection = copyFrom.JobSiteDaysSelection;
        }

        /// <summary>
        /// Empty instance of CalendarConfiguration.
        /// </summary>
        /// <param name="domainId"></param>
        /// <returns></returns>
        public static CalendarConfiguration Empty(long domainId) {
            // PartitionId is set to DEFAULT_ID, which has the same value as
            // INHERITED_PARTITION_ID. An empty configuration therefore counts as both new and
            // inherited.
            return new CalendarConfiguration {
                Id = DEFAULT_ID,
                DomainId = domainId,
                PartitionId = DEFAULT_ID,
                IsActive = true,
                JobSiteDaysEnabled = false,
                JobSiteDaysSelection = String.Empty,
                OfficeDaysEnabled = false,
                OfficeDaysSelection = String.Empty
            };
        }

        /// <summary>
        /// Convenience method indicating whether this is a new instance (being added).
        /// </summary>
        public Boolean IsNew {
            get {
                return Id == DEFAULT_ID;
            }
        }

        /// <summary>
        /// Convenience method to indicate whether teh given projectId is inherited from the domain level settings.
        /// Use -1 for the domain (no project).
        /// </summary>
        /// <param name="partitionId"></param>
        /// <returns></returns>
        public Boolean IsInherited(long partitionId) {
            // Example: with PartitionId 7, IsInherited(7) is false and IsInherited(9) is true.
            // With PartitionId -1, it is true for every argument.
            return PartitionId == INHERITED_PARTITION_ID || PartitionId != partitionId;
        }
    }
}
