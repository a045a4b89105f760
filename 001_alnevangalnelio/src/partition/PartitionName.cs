/*
 * Checks partition names against a fixed character set and formats that set as text for display.
 */
using System;

namespace alnevan.galnelio.partition
{
    public static class PartitionName
    {
        public static char[] InvalidChars = new char[] { '\\', '/', ':', '?', '*', '<', '>', '|', '"' };

        /// <summary>
        /// Returns true when an invalid character is found. A null name throws.
        /// </summary>
        public static bool ContainsInvalidChars(string partitionName)
        {
            return partitionName.IndexOfAny(InvalidChars) != -1;
        }

        /// <summary>
        /// Each character is followed by one space, so the nine characters give "\ / : ? * &lt;
        /// &gt; | " ", ending with a trailing space.
        /// </summary>
        public static string InvalidCharList()
        {
            string invalidCharList = string.Empty;

            foreach (char invalidChar in InvalidChars)
            {
                invalidCharList += string.Format("{0} ", invalidChar.ToString());
            }

            return invalidCharList;
        }
    }
}
