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
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.True(CurrencyHelper.IsValid("(1.23)", CurrencyDefinition.Default()));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PlainDigitsAreValidWhereTheCultureHasOtherNativeDigits()
        {
            var culture = CultureInfo.CurrentCulture;
            var arabicDigits = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            arabicDigits.NumberFormat.NativeDigits = new[] { "٠", "١", "٢", "٣", "٤", "٥", "٦", "٧", "٨", "٩" };
            CultureInfo.CurrentCulture = arabicDigits;
            try
            {
                Assert.True(CurrencyHelper.IsValid("12", CurrencyDefinition.Default()));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
