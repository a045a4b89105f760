/*
 * Holds a calendar rule's shared settings, keyed by domain and partition, with an override flag
 * and a rule type.
 */
namespace alnevan.galnelio.kpi.domain.admin.calendar {
    public class CalendarRuleCommonConfiguration {
        public long  Id {
            get; set;
        }
        
        public long DomainId {
            get; set;
        }
        
        public long PartitionId {
            get; set;
        }
        
        public bool IsActive {
            get; set;
        }
        
        public bool IsOverridden {
            get; set;
        }
        
        public CalendarRuleType RuleType {
            get; set;
        }
        
        /// <summary>
        /// True only when Id equals CalendarConfiguration.DEFAULT_ID (-1), the marker for entries
        /// not yet saved; an Id of 0 gives false.
        /// </summary>
        public bool IsNew {
            get { return Id == CalendarConfiguration.DEFAULT_ID; }
        }
    }
}
