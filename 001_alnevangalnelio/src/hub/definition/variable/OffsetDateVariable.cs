/*
 * Defines an "OffsetDate" variable with four string settings, Path, Offset, CalendarType and
 * OffsetType, each read from and written to the key of the same name in the property collection.
 * Nothing is parsed or validated here. Getters return the stored string, or whatever the
 * collection yields for a missing key, and setters return the instance so calls chain.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class OffsetDateVariable : Variable<OffsetDateVariable>
    {
        internal static class Names
        {
            public const string OffsetDate = "OffsetDate";
        }

        [System.ComponentModel.Bindable(true)]
        public string Path()
        {
            return Properties.String("Path");
        }

        public OffsetDateVariable Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string Offset()
        {
            return Properties.String("Offset");
        }

        public OffsetDateVariable Offset(string offset)
        {
            Properties.String("Offset", offset);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string CalendarType()
        {
            return Properties.String("CalendarType");
        }

        public OffsetDateVariable CalendarType(string calendarType)
        {
            Properties.String("CalendarType", calendarType);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string OffsetType()
        {
            return Properties.String("OffsetType");
        }

        public OffsetDateVariable OffsetType(string offsetType)
        {
            Properties.String("OffsetType", offsetType);
            return this;
        }

        /// <summary>
        /// Registers the variable under the name "OffsetDate"; the PropertyCollection constructor
        /// instead wraps an existing collection.
        /// </summary>
        public OffsetDateVariable() : base(Names.OffsetDate)
        {

        }

        public OffsetDateVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
