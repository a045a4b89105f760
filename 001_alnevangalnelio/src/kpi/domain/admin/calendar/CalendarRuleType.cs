using System;

namespace alnevan.galnelio.kpi.domain.admin.calendar
{
    /// <summary>
    ///    Defines the 'rule' type for a calendar rule
    ///    The rule type only has meaning and effects defaults for
    ///    rules that have a effective from date different than effective to date.
    /// </summary>
    public enum CalendarRuleType
    {
        /// <summary>
        /// Rule that defines holidays, end date defaults to effective date.
        /// </summary>
        Holiday,

        /// <summary>
        /// Rule that defines non work days, end date defaults to the end of time.
        /// </summary>
        Exception
    }
}
