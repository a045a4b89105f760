/*
 * Holds one named string setting as a property bag. Name and Value are stored as strings under
 * keys from Names, and the setters return the instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.option
{
    public class Option : Propertied
    {
        // ------------------------------------------------------------------
        #region Property names
        // ------------------------------------------------------------------
        private static class Names
        {
            public const string Name = "Name";
            public const string Value = "Value";
        }
        #endregion // Property names

        // ------------------------------------------------------------------
        #region Properties
        // ------------------------------------------------------------------
        public string Name() => Properties.String(Names.Name);
        public Option Name(string name) { Properties.String(Names.Name, name); return this; }
        public string Value() => Properties.String(Names.Value);
        public Option Value(string value) { Properties.String(Names.Value, value); return this; }

        #endregion // Properties

        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public Option(string name) : base(name) { }
        /// <summary>
        /// Wraps an existing property collection; OptionCollection uses it to turn each stored
        /// entry into an Option. The string constructor hands its argument to the Propertied base,
        /// and the Name property is written through Name(string).
        /// </summary>
        public Option(PropertyCollection properties) : base(properties) { }

        #endregion // Constructors
    }
}
