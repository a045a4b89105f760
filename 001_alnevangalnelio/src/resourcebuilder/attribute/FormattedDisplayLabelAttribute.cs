using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    /// <summary>
    /// Specifies the FormattedDisplayLabelAttribute type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class FormattedDisplayLabelAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the FormattedDisplayLabelAttribute class.
        /// </summary>
        /// <param name="format">The format that is used to create the label.</param>
        public FormattedDisplayLabelAttribute(string format)
        {
            // The format is stored as given, without checks.
            Format = format;
        }

        /// <summary>
        /// Gets the format that is used to create the label.
        /// </summary>
        public string Format { get; private set; }

    }
}
