/*
 * Configuration codes start at 16000, the general error, with currency and number checks numbered
 * 16001 to 16005.
 */
namespace alnevan.galnelio.configuration
{
	public static class ConfigurationErrorCode
	{
		public const int ConfigurationErrorGeneral  = 16000;

		// Warnings
		public const int CurrencyTypeInvalid		= 16001;
		public const int CurrencyPrecisionInvalid	= 16002;
		public const int CurrencyScaleInvalid		= 16003;
		public const int NumberPrecisionInvalid		= 16004;
		public const int NumberScaleInvalid			= 16005;
	}
}
