/*
 * Holds the settings of a ScheduleRecurrence deployment: a recurrence name, a starting minute,
 * hour and day, a frequency with an interval, and a disabled flag. Each value sits in the property
 * collection under a literal key. The numeric and flag getters pass null as their fallback, and
 * every setter returns the same instance for chaining.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    [Bindable(true)]
    public class ScheduleRecurrenceDeployment: AppDeployment
    {
        #region Construction/Destruction
        /// <summary>
        /// Holds only the property name used by the parameterless constructor; the value keys are
        /// literals inside each method.
        /// </summary>
        public static class Names
        {
            public const string ScheduleRecurrence = "ScheduleRecurrence";
        }
        public ScheduleRecurrenceDeployment()
            : base(Names.ScheduleRecurrence)
        {

        }
        public ScheduleRecurrenceDeployment(PropertyCollection propertyCollection)
            : base(propertyCollection)
        {
            
        }
        #endregion

        #region Methods
        public string RecurrenceName()
        {
            return Properties.String("RecurrenceName");
        }
        public ScheduleRecurrenceDeployment RecurrenceName(string recurrenceName)
        {
            Properties.String("RecurrenceName", recurrenceName);
            return this;
        }

        /// <summary>
        /// Null is the fallback here, so a stored zero stays distinct from an unset minute; the
        /// hour works the same way.
        /// </summary>
        public long? InitialMinute()
        {
            return Properties.LongOrDefault("InitialMinute", null);
        }
        public ScheduleRecurrenceDeployment InitialMinute(long? initialMinute)
        {
            Properties.Long("InitialMinute", initialMinute);
            return this;
        }

        public long? InitialHour()
        {
            return Properties.LongOrDefault("InitialHour", null);
        }
        public ScheduleRecurrenceDeployment InitialHour(long? initialHour)
        {
            Properties.Long("InitialHour", initialHour);
            return this;
        }

        /// <summary>
        /// The initial day is kept as a free string, unlike the numeric minute and hour.
        /// </summary>
        public string InitialDay()
        {
            return Properties.String("InitialDay");
        }
        public ScheduleRecurrenceDeployment InitialDay(string initialDay)
        {
            Properties.String("InitialDay", initialDay);
            return this;
        }
        
        public ScheduleRecurrenceFrequency? Frequency()
        {
            // Returns a nullable enum, so callers must handle a frequency that is not set.
            return Properties.EnumOrNull<ScheduleRecurrenceFrequency>("Frequency");
        }
        public ScheduleRecurrenceDeployment Frequency(ScheduleRecurrenceFrequency? frequency)
        {
            Properties.Enum("Frequency", frequency);
            return this;
        }

        public long? FrequencyInterval()
        {
            return Properties.LongOrDefault("FrequencyInterval", null);
        }
        public ScheduleRecurrenceDeployment FrequencyInterval(long? frequencyInterval)
        {
            Properties.Long("FrequencyInterval", frequencyInterval);
            return this;
        }

        public bool? RecurrenceDisabled()
        {
            return Properties.BoolOrDefault("RecurrenceDisabled", null);
        }
        /// <summary>
        /// Named IsDisabled, yet it writes the same RecurrenceDisabled key that
        /// RecurrenceDisabled() reads, so the two work as a pair.
        /// </summary>
        public ScheduleRecurrenceDeployment IsDisabled(bool? recurrenceDisabled)
        {
            Properties.Bool("RecurrenceDisabled", recurrenceDisabled);
            return this;
        }
        #endregion
    }
}
