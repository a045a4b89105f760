namespace alnevan.galnelio.kpi.domain.admin.calendar {
    using System;

    /// <summary>
    /// Calendar Rule Configuration. Based on legacy calendar rule model objects.
    /// </summary>
    public class CalendarRuleConfiguration {

        /// <summary>
        /// Calendar rule identifier
        /// </summary>
        public long Id {
            // Equals CalendarConfiguration.DEFAULT_ID (-1) until the rule is saved.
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
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        public bool IsActive {
            get; set;
        }

        /// <summary>
        /// Gets or sets the type of the rule.
        /// </summary>
        public CalendarRuleType RuleType {
            get; set;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public String Description {
            get; set;
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        public DateTime Date {
            // A DateTime is stored here, but only the date part is suggested by the property's
            // name and use.
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is office closed.
        /// </summary>
        public bool IsOfficeClosed {
            // The office and job-site closure flags are independent, so a rule may close either,
            // both or neither.
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is job site closed.
        /// </summary>
        public bool IsJobSiteClosed {
            get; set;
        }

        /// <summary>
        /// Convenience method indicating whether this is a new instance (being added).
        /// </summary>
        public bool IsNew {
            // The check compares against CalendarConfiguration.DEFAULT_ID, so changing that
            // constant changes this result too.
            get { return Id == CalendarConfiguration.DEFAULT_ID; }
        }
    }
}
