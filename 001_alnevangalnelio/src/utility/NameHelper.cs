/*
 * Accepts a name only when it is non-empty and made entirely of ASCII letters, digits, '.', '_',
 * '-' and any extra characters the caller allows.
 */
using System;
using System.Text.RegularExpressions;

namespace alnevan.galnelio.utility
{
    public static class NameHelper
    {
        public static bool IsValidName(string name, params char[] allowedCharacters)
        {
            if (String.IsNullOrEmpty(name))
                return false;

            var allowedChars = String.Empty;
            if (allowedCharacters != null)
            {
                allowedChars = String.Join(String.Empty, allowedCharacters);
            }

            // Extra characters go into the regex character class exactly as given; allowing ' '
            // builds ^[a-zA-Z0-9._\- ]*$. If the built pattern fails to parse, the exception is
            // caught and the name is rejected.
            try
            {
                // Valid chars are a-z, A-Z, 0-9, '-', '_', '.' and any allowedChars passed in
                var r = new Regex(@"^[a-zA-Z0-9._\-" + allowedChars + "]*$");
                return r.IsMatch(name);
            }
            catch
            {
            }

            // didn't pass or exception occurred
            return false;
        }
    }
}
