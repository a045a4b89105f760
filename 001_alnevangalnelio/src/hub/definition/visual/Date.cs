/*
 * Defines a field visual for a date with one setting of its own, Watermark, kept under that key in
 * its property collection and null when unset.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Date : Field<Date>
    {
        public override string Type
        {
            get
            {
                return "Date";
            }
        }

        [Bindable(true)]
        public string Watermark()
        {
            return Properties.String("Watermark");
        }

        public Date Watermark(string watermark)
        {
            Properties.String("Watermark", watermark);
            return this;
        }

        /// <summary>
        /// The default constructor passes "Date", the same name Type returns.
        /// </summary>
        public Date() : base("Date") { }
        public Date(PropertyCollection properties) : base(properties) { }
        
        private static class Names
        {
            public const string Date = "Date";
            public const string Watermark = "Watermark";
        }
    }
}
