/*
 * Exception for an unexpected null value. The message names the value when a name is supplied.
 */
using System;

namespace alnevan.galnelio.common
{
    public class ValueNullException : Exception
    {
        public ValueNullException() : base()
		{
		}

        public ValueNullException(string name) : base(createMessage(name))
		{
		}

        public ValueNullException(string name, Exception inner) : base(createMessage(name), inner)
		{
		}

        /// <summary>
        /// A null or empty name gives the generic text; "Key" gives "Key has a null value."
        /// </summary>
        private static string createMessage(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return "An expected value is null.";
            }

            return name + " has a null value.";
        }
    }
}
