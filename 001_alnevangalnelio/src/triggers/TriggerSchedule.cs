/*
 * Wraps whatever property collection it is given. TimeTrigger.Schedule passes the trigger's own
 * Schedule child, so every set here writes straight into the trigger. The getters use
 * IntOrDefault, and the setters pass the nullable value through to Properties.Int unchanged.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.triggers
{
    /// <summary>
    /// The offsets of a time trigger's schedule; an offset that was never set reads as null.
    /// </summary>
    public class TriggerSchedule : Propertied
    {
        public TriggerSchedule(PropertyCollection properties) : base(properties) { }

        public int? MinuteOffset() => Properties.IntOrDefault(Names.MinuteOffset);
        public TriggerSchedule MinuteOffset(int? minuteOffset)
        {
            Properties.Int(Names.MinuteOffset, minuteOffset);
            return this;
        }

        public int? HourOffset() => Properties.IntOrDefault(Names.HourOffset);
        public TriggerSchedule HourOffset(int? hourOffset)
        {
            Properties.Int(Names.HourOffset, hourOffset);
            return this;
        }

        public int? DayOffset() => Properties.IntOrDefault(Names.DayOffset);
        public TriggerSchedule DayOffset(int? dayOffset)
        {
            Properties.Int(Names.DayOffset, dayOffset);
            return this;
        }

        /// <summary>
        /// The keys of the three offsets within the schedule's properties.
        /// </summary>
        public static class Names
        {
            public const string MinuteOffset = "MinuteOffset";
            public const string HourOffset = "HourOffset";
            public const string DayOffset = "DayOffset";
        }
    }
}
