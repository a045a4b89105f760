using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Produces the result of formatting a number variable according to a given formatting pattern.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class FormattedNumberVariable : Variable<FormattedNumberVariable>
    {
        /// <summary>
        /// Holds the stored property keys; Format is the pattern passed to string.Format.
        /// </summary>
        private static class Names
        {
            public const string FormattedNumber = "FormattedNumber";
            public const string Format = "Format";
        }

        /// <summary>
        /// Gets the formatting pattern to use (based on the Microsoft string.Format method).
        /// </summary>
        /// <returns>a string that determines the formatting pattern</returns>
        [Bindable(true)]
        public string Format() => Properties.String(Names.Format);

        /// <summary>
        /// Overrides the string format that should be used for number formatting.
        /// </summary>
        /// <param name="format">A string that was will formatting pattern</param>
        /// <returns>FormattedNumberVariable</returns>
        public FormattedNumberVariable Format(string format)
        {
            // A null or unset format returns null from the getter, and the evaluator decides how
            // to handle that.
            Properties.String(Names.Format, format);
            return this;
        }

        /// <summary>
        /// Creates an instance of the FormattedNumber Variable.
        /// </summary>
        public FormattedNumberVariable()
            : base("FormattedNumber")
        { }

        /// <summary>
        /// Creates an instance of the FormattedNumber Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public FormattedNumberVariable(PropertyCollection properties)
            : base(properties)
        { }
    }
}
