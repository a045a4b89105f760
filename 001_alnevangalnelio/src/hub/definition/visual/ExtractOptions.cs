/*
 * Holds extract settings in a named property collection, currently a single CSV flag that a paired
 * getter and fluent setter read and write under the CSVEnabled key.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ExtractOptions : Propertied
    {
        #region Names
        private static class Names
        {
            public const string ExtractOptions = nameof(ExtractOptions);
            public const string CSVEnabled = nameof(CSVEnabled);
        }
        #endregion
        /// <summary>
        /// Returns the nullable value as is instead of unwrapping it, with false passed as the
        /// fallback for a missing entry.
        /// </summary>
        [Bindable(true)]
        public bool? CSVEnabled()
        {
            return Properties.BoolOrDefault(Names.CSVEnabled, false);
        }

        public ExtractOptions CSVEnabled(Nullable<bool> csvEnabled)
        {
            Properties.Bool(Names.CSVEnabled, csvEnabled);

            return this;
        }

        public ExtractOptions() :
            base(Names.ExtractOptions)
        {
        }

        /// <summary>
        /// Copy constructor: the source's Properties seed a new PropertyCollection, so this object
        /// holds its own collection instance.
        /// </summary>
        public ExtractOptions(ExtractOptions extractOptions) : this(new PropertyCollection(extractOptions.Properties))
        {

        }

        public ExtractOptions(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
