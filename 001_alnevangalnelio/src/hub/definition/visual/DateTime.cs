/*
 * Defines a field for date and time input with an optional DefaultTime and a Watermark string in
 * its property collection. The class name shadows System.DateTime inside this namespace, so code
 * here that needs the framework type must name it in full.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class DateTime : Field<DateTime>
    {
        /// <summary>
        /// Null when unset, and passing null to the setter stores null, so callers must treat an
        /// absent default time as no default.
        /// </summary>
        [Bindable(true)]
        public TimeSpan? DefaultTime()
        {
            return Properties.TimeSpanOrDefault("DefaultTime");
        }

        public DateTime DefaultTime(TimeSpan? defaultTime)
        {
            Properties.TimeSpan("DefaultTime", defaultTime);
            return this;
        }

        public override string Type
        {
            get
            {
                return "DateTime";
            }
        }

        [Bindable(true)]
        public string Watermark()
        {
            return Properties.String("Watermark");
        }

        public DateTime Watermark(string watermark)
        {
            Properties.String("Watermark", watermark);
            return this;
        }

        /// <summary>
        /// Passes "DateTime", the same name Type returns.
        /// </summary>
        public DateTime() : base("DateTime") { }
        public DateTime(PropertyCollection properties) : base(properties) { }
        
        private static class Names
        {
            public const string DateTime = "DateTime";
            public const string DefaultTime = "DefaultTime";
            public const string Watermark = "Watermark";
        }
    }
}
