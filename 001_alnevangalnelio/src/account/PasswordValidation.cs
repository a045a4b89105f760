/*
 * Checks a password against the minimums in a PasswordSettingData, skipping any check whose
 * minimum is zero or less and returning false at the first one that fails. The private helpers
 * count characters by their Unicode category.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.account
{
    public class PasswordValidation
    {
        /// <summary>
        /// Checks run in the order length, lowercase, digits, special, uppercase; with MinLength 8
        /// and MinNumCount 2, "abcdefg1" passes the length check and then fails with one digit; a
        /// null password throws once any check runs.
        /// </summary>
        public static bool IsPasswordValid(PasswordSettingData passwordSettings, string password)
        {
            var min = passwordSettings.MinLength;

            if (min > 0)
            {
                if (password.Length < min)
                {
                    return false;
                }
            }

            min = passwordSettings.MinLowerCaseCount;

            if (min > 0)
            {
                if (getLcaseCount(password) < min)
                {
                    return false;
                }
            }

            min = passwordSettings.MinNumCount;

            if (min > 0)
            {
                if (getNumCount(password) < min)
                {
                    return false;
                }
            }

            min = passwordSettings.MinSpecialCount;

            if (min > 0)
            {
                if (getSpecCount(password) < min)
                {
                    return false;
                }
            }

            min = passwordSettings.MinUpperCaseCount;

            if (min > 0)
            {
                if (getUcaseCount(password) < min)
                {
                    return false;
                }
            }

            return true;
        }

        private static int getSpecCount(IEnumerable<char> password)
        {
            // Anything that is neither a letter nor a number counts as special, including spaces
            // and punctuation.
            return password.Count(c => !char.IsLetter(c) && !char.IsNumber(c));
        }

        private static int getUcaseCount(IEnumerable<char> password)
        {
            return password.Count(char.IsUpper);
        }

        private static int getNumCount(IEnumerable<char> password)
        {
            // char.IsNumber also accepts non-ASCII numerals such as superscripts and fractions,
            // not only 0 to 9.
            return password.Count(char.IsNumber);
        }

        private static int getLcaseCount(IEnumerable<char> password)
        {
            return password.Count(char.IsLower);
        }

    }

    internal class PasswordValidationImpl : PasswordValidation
    {
    }
}
