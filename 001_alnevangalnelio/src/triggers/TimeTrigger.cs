using alnevan.galnelio.property;

namespace alnevan.galnelio.triggers
{
    /// <summary>
    /// An app trigger that fires on a schedule: the common trigger fields and a schedule of
    /// minute, hour and day offsets.
    /// </summary>
    public class TimeTrigger : Trigger
    {
        public TimeTrigger() { }
        public TimeTrigger(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// The schedule is kept in the trigger's own "Schedule" properties, made on first use.
        /// </summary>
        public TriggerSchedule Schedule() => new TriggerSchedule(Properties.PropertiesOrNew(TimeTriggerNames.Schedule));

        public static class TimeTriggerNames
        {
            public const string Schedule = "Schedule";
        }
    }
}
