/*
 * Checks an email address against a fixed pattern anchored at both ends of the string, ignoring
 * case.
 */
using System.Text.RegularExpressions;
using JetBrains.Annotations;

namespace alnevan.galnelio.email
{
    [PublicAPI]
    public static class EmailHelper
    {
        public static bool IsValidEmailAddress(string emailAdress)
        {
            // IgnoreCase lets the pattern's lowercase classes also match uppercase letters. A null
            // input gives false without running the regex.
            return emailAdress != null && Regex.IsMatch(emailAdress, ValidEmailRegex, RegexOptions.IgnoreCase);
        }

        // See http://www.regular-expressions.info/email.html
        public const string ValidEmailRegex =
            @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";
    }
}
