/*
 * Two typed PropertiedCollections for calendar rules. Each has one constructor that starts a new
 * collection under a name, and one that wraps an existing PropertyCollection. Both pass their item
 * type's Create factory, so items come back as typed rule objects.
 */
namespace alnevan.galnelio.calendar
{
    using alnevan.galnelio.property;

    public class CalendarRulesCollection : PropertiedCollection<CalendarRuleConfiguration>
    {
        /// <summary>
        /// Starts a new collection under the given name, and uses CalendarRuleConfiguration.Create
        /// to turn each stored item into a rule.
        /// </summary>
        public CalendarRulesCollection(string name) 
            : base(name, CalendarRuleConfiguration.Create)
        {
        }

        public CalendarRulesCollection(PropertyCollection properties) 
            : base(properties, CalendarRuleConfiguration.Create)
        {
        }
    }

    public class CalendarRulesCommonCollection : PropertiedCollection<CalendarRuleCommonConfiguration>
    {
        /// <summary>
        /// Mirrors CalendarRulesCollection, but produces items through
        /// CalendarRuleCommonConfiguration.Create.
        /// </summary>
        public CalendarRulesCommonCollection(string name)
            : base(name, CalendarRuleCommonConfiguration.Create)
        {
        }

        public CalendarRulesCommonCollection(PropertyCollection properties)
            : base(properties, CalendarRuleCommonConfiguration.Create)
        {
        }
    }
}
