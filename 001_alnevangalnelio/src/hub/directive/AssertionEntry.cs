using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// An Entry that conveys an assertion with its message, path, caption and error code.
    /// </summary>
    public class AssertionEntry : EntryOf<AssertionEntry>
    {
        /// <summary>
        /// Returns the message that caused the Assertion.
        /// </summary>
        public string Message()
        {
            return Properties.String(Names.Message);
        }

        /// <summary>
        /// Sets the message that cause the Assertion.
        /// </summary>
        /// <param name="message">The reason for the Assertion</param>
        /// <returns>The AssertionEntry with the given message</returns>
        public AssertionEntry Message(string message)
        {
            Properties.String(Names.Message, message);
            return this;
        }

        /// <summary>
        /// Returns the Hub Path that the Assertion applies to.
        /// </summary>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// Sets the Hub Path that the Assertion applies to.
        /// </summary>
        /// <param name="path">The Hub Path that all errors are relative to</param>
        /// <returns>The AssertionEntry with the given Path</returns>
        public AssertionEntry Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Returns the caption for the Assertion.
        /// </summary>
        public string Caption()
        {
            return Properties.String(Names.Caption);
        }

        /// <summary>
        /// Sets the caption for the Assertion.
        /// </summary>
        /// <param name="value">The caption to apply for the Assertion</param>
        /// <returns>The AssertionEntry with the given caption</returns>
        public AssertionEntry Caption(string value)
        {
            Properties.String(Names.Caption, value);
            return this;
        } 

        /// <summary>
        /// Returns the type of error code.
        /// </summary>
        public AssertionErrorCodeType ErrorCodeType()
        {
            // A missing or unreadable value reads as Unknown.
            return Properties.EnumOrDefault<AssertionErrorCodeType>(Names.ErrorCodeType,AssertionErrorCodeType.Unknown);
        }

        /// <summary>
        /// Sets the type of error code.
        /// </summary>
        /// <param name="value">The error code type to apply for the Assertion</param>
        /// <returns>The AssertionEntry with the given error code type</returns>
        public AssertionEntry ErrorCodeType(AssertionErrorCodeType value)
        {
            Properties.Enum<AssertionErrorCodeType>(Names.ErrorCodeType, value);
            return this;
        }

        /// <summary>
        /// Returns the error code.
        /// </summary>
        public long? ErrorCode()
        {
            // Returns null when no error code is stored, so zero and "not set" stay distinct.
            return Properties.LongOrDefault(Names.ErrorCode, null);
        }

        /// <summary>
        /// Sets the error code.
        /// </summary>
        /// <param name="value">The error code to apply for the Assertion</param>
        /// <returns>The AssertionEntry with the given error code</returns>
        public AssertionEntry ErrorCode(long? value)
        {
            // A null value is passed on as is, so the property can be set to hold no error code.
            Properties.Long(Names.ErrorCode, value);
            return this;
        }

        /// <summary>
        /// Constructor for AssertionEntry.
        /// </summary>
        public AssertionEntry() : base(Names.Assertion) {}

        /// <summary>
        /// Constructor for AssertionEntry.
        /// </summary>
        /// <param name="properties">The PropertyCollection to use when creating this AssertionEntry</param>
        public AssertionEntry(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string Assertion = "Assertion";
            public const string Message = "Message";
            public const string Path = "Path";
            public const string Caption = "Caption";
            public const string ErrorCode = "ErrorCode";
            public const string ErrorCodeType = "ErrorCodeType";
        }
    }
}
