/*
 * Defines the items-field form of a date and time input. Created with the "DateTime" type name, it
 * keeps only the optional DefaultTime setting.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class DateTimeItemsField : ItemsField<DateTimeItemsField>
    {
        /// <summary>
        /// Returns null when no default time is stored; the setter accepts null and stores it.
        /// </summary>
        [Bindable(true)]
        public TimeSpan? DefaultTime()
        {
            return Properties.TimeSpanOrDefault("DefaultTime");
        }

        public DateTimeItemsField DefaultTime(TimeSpan? defaultTime)
        {
            Properties.TimeSpan("DefaultTime", defaultTime);
            return this;
        }

        public DateTimeItemsField() : base("DateTime") { }
        public DateTimeItemsField(PropertyCollection properties) : base(properties) { }
        
        private static class Names
        {
            public const string DateTime = "DateTime";
            public const string DefaultTime = "DefaultTime";
        }
    }
}
