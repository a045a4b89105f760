/*
 * Wraps a property collection so that a date part's Interval can be read and set by key. The
 * parameterless constructor seeds the collection with the DatePart type name, and the setter
 * returns the same instance so that calls can be chained.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class DatePart : alnevan.galnelio.property.Propertied
    {


        public DatePart() : base(Names.DatePart)
        {
        }

        public DatePart(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
        {

        }

        private static class Names
        {
            public const String DatePart = "DatePart";
            public const String Interval = "Interval";
        }

        [Bindable(true)]
        public DatePartInterval Interval()
        {
            // An unset Interval reads back as DatePartInterval.None rather than failing.
            return Properties.EnumOrDefault(Names.Interval, DatePartInterval.None);
        }

        public DatePart Interval(DatePartInterval interval)
        {
            Properties.Enum(Names.Interval, interval);
            return this;
        }
    }
}
