/*
 * Offset periods from Day to Year, numbered 0 to 3 by position, each with a Description attribute
 * that holds its display text.
 */
using System.ComponentModel;

namespace alnevan.galnelio.reporting.filtering
{
    public enum DateTimeOffsetPeriod
    {
        [Description("Day")]
        Day,
        [Description("Week")]
        Week,
        [Description("Month")]
        Month,
        [Description("Year")]
        Year
    }
}
