using System.Text.RegularExpressions;

namespace alnevan.galnelio.utility
{
    public static class IntegerHelper
    {
        /// <summary>
        /// Checks if an integer value is valid by checking against a regular express for valid digits including negative.
        /// </summary>
        /// <param name="value">The value string to validate.</param>
        /// <param name="minValue">Optional minimum value bound.</param>
        /// <param name="maxValue">Optional maximum value bound.</param>
        public static bool IsValid(string value, int? minValue = null, int? maxValue = null)
        {
            bool isValid;

            // Empty or null counts as valid; callers needing a value must check it separately.
            if (string.IsNullOrEmpty(value))
            {
                isValid = true;
            }
            else if (long.TryParse(value, out long number))
            {
                // Parsing as long lets values beyond int range be rejected by the bounds instead
                // of failing to parse.
                if ((maxValue != null && number > maxValue) || (minValue != null && number < minValue))
                {
                    isValid = false;
                }
                else
                {
                    isValid = true;
                }
            }
            else
            {
                // Reached only when long parsing fails: a string of digits alone still passes, so
                // an all-digit number too large for long is reported valid without a bounds check.
                if (_invalidCharacters.IsMatch(value))
                {
                    isValid = false;
                }
                else
                {
                    isValid = true;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Sanitizes and validates a string to ensure it only contains integer characters.
        /// </summary>
        /// <param name="value">The value string to sanitize and validate.</param>
        /// <returns>Sanitized value.</returns>
        public static string Sanitize(string value)
        {
            //strip out everything except numbers
            value = Regex.Replace(value, @"[^0-9-]+", "");

            //only allow a negative symbol at the front of the string
            value = Regex.Replace(value, @"(?!^)-", "");

            return value;
        }

        private static Regex _invalidCharacters = new Regex(@"[^0-9]+");
    }
}
