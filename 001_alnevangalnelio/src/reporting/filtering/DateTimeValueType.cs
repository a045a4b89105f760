/*
 * Chooses between a fixed date and a current-date offset; the first is numbered 0 and is the
 * default.
 */
using System.ComponentModel;

namespace alnevan.galnelio.reporting.filtering
{
    public enum DateTimeValueType
    {
        [Description("Specific Date/Time")]
        SpecificDateTime,
        [Description("Current Date / Offset")]
        DateTimeOffset
    }
}
