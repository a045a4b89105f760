using System.Threading;
using alnevan.galnelio.currency;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.formatter
{
	/// <summary>
	/// Provides methods for formatting currency values for display.
	/// </summary>
	public class CurrencyFormatter
	{
		private CurrencyDefinition _currencyDefinition;
		private bool _showSymbol;

		/// <summary>
		/// Constructs an instance for the specified currencyDefinition.
		/// </summary>
		/// <param name="currencyDefinition">
		/// Identifies the currency to be formatted.
		/// </param>
		/// <param name="showSymbol">
		/// true to include the symbol for the currency in the formatted output; otherwise, false.
		/// </param>
		public CurrencyFormatter(CurrencyDefinition currencyDefinition = null, bool showSymbol = false)
		{
			_currencyDefinition = currencyDefinition;
			_showSymbol = showSymbol;
		}

		/// <summary>
		/// Converts the specified amount to a string formatted according to the
		/// properties of the CurrencyFormatter instance.
		/// </summary>
		/// <param name="amount">
		/// The monetary quantity to convert to a String.
		/// </param>
		public string CurrencyToString(decimal amount)
		{
			return currencyValueToString(amount);
		}

		/// <summary>
		/// With no currency definition this falls back to the "C" format of the calling thread's
		/// culture, so output varies by thread. For example, 1234.5 under en-US gives "$1,234.50",
		/// and that fallback includes the symbol whatever showSymbol says.
		/// </summary>
		private string currencyValueToString( decimal amount )
		{
			return _currencyDefinition == null ? amount.ToString( "C", Thread.CurrentThread.CurrentCulture ) : CurrencyHelper.GetFormattedAmount( amount, _currencyDefinition, _showSymbol );
		}
	}
}
