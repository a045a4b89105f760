/*
 * Checks CurrencyHelper.IsValid with the default currency definition under chosen cultures, which
 * CultureScope puts back after each check.
 */
using System.Globalization;
using alnevan.galnelio.currency;
using alnevan.galnelio.utility;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CurrencyHelperTests
    {
        [Fact]
        public void ABracketedAmountWithTwoDecimalsIsValid()
        {
            using (new CultureScope(CultureInfo.InvariantCulture))
            {
                Assert.True(CurrencyHelper.IsValid("(1.23)", CurrencyDefinition.Default()));
            }
        }

        [Fact]
        public void PlainDigitsAreValidWhereTheCultureHasOtherNativeDigits()
        {
            // The invariant culture's own NumberFormat is read-only, so a clone is needed. Only
            // its native digits are swapped, and plain ASCII digits must still be accepted.
            var arabicDigits = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            arabicDigits.NumberFormat.NativeDigits = new[] { "٠", "١", "٢", "٣", "٤", "٥", "٦", "٧", "٨", "٩" };
            using (new CultureScope(arabicDigits))
            {
                Assert.True(CurrencyHelper.IsValid("12", CurrencyDefinition.Default()));
            }
        }
    }
}
