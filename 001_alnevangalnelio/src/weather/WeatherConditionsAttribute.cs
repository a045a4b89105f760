/*
 * Supplies string constants naming each weather conditions attribute, each equal to the matching
 * WeatherConditions property name, plus an All array built once by the static constructor. All
 * lists 38 of the 45 names: it omits SixHrMin and the six metric or kph names
 * (TwentyFourHrPrecipMetric, TwentyFourHrMinMetric, TwentyFourHrMaxMetric, PressureMetric,
 * WndGustKph, WndSpdKph), so code that iterates All does not reach those attributes.
 */
using System;

namespace alnevan.galnelio.weather {
	/// <summary>
	/// This class provides constants that can be used to reference the Weather Condition entity attribute names as well as an array of all attribute names
	/// </summary>
	public static class WeatherConditionsAttribute {
		/// <summary>
		/// Filled by the static constructor, which runs before the first read of All; the constants
		/// are compile-time values and do not depend on it.
		/// </summary>
		private static String[] _all;

		/// <summary>
		/// Each value equals a key that WeatherHelper writes as its own string literal, so changing
		/// a value here does not change the keys stored by WeatherHelper.
		/// </summary>
		public const String ResultsFound = "ResultsFound";
		public const String TempTrend = "TempTrend";
		public const String DayNight = "DayNight";
		public const String EnhancedWeather = "EnhancedWeather";
		public const String CodedWeather = "CodedWeather";
		public const String TwentyFourHrPrecip = "TwentyFourHrPrecip";
		public const String TwentyFourHrPrecipMetric = "TwentyFourHrPrecipMetric";
		public const String SixHrPrecip = "SixHrPrecip";
		public const String ThreeHrPrecip = "ThreeHrPrecip";
		public const String TwentyFourHrMin = "TwentyFourHrMin";
		public const String TwentyFourHrMinMetric = "TwentyFourHrMinMetric";
		public const String SixHrMin = "SixHrMin";
		public const String TwentyFourHrMax = "TwentyFourHrMax";
		public const String TwentyFourHrMaxMetric = "TwentyFourHrMaxMetric";
		public const String SixHrMax = "SixHrMax";
		public const String SnowDepth = "SnowDepth";
		public const String FeelsLikeC = "FeelsLikeC";
		public const String FeelsLikeF = "FeelsLikeF";
		public const String WndChillC = "WndChillC";
		public const String WndChillF = "WndChillF";
		public const String HeatIdxC = "HeatIdxC";
		public const String HeatIdxF = "HeatIdxF";
		public const String Visibility = "Visibility";
		public const String Ceiling = "Ceiling";
		public const String IconCode = "IconCode";
		public const String Sky = "Sky";
		public const String Weather = "Weather";
		public const String Pressure = "Pressure";
		public const String PressureMetric = "PressureMetric";
		public const String WndGustMph = "WndGustMph";
		public const String WndGustKph = "WndGustKph";
		public const String WndDirCardinal = "WndDirCardinal";
		public const String WndDirDegr = "WndDirDegr";
		public const String WndSpdMph = "WndSpdMph";
		public const String WndSpdKph = "WndSpdKph";
		public const String RelHumidity = "RelHumidity";
		public const String DewPtC = "DewPtC";
		public const String DewPtF = "DewPtF";
		public const String TempC = "TempC";
		public const String TempF = "TempF";
		public const String EntryTime = "EntryTime";
		public const String EntryType = "EntryType";
		public const String ReportTime = "ReportTime";
		public const String PostalCode = "PostalCode";
		public const String CountryCode = "CountryCode";

		/// <summary>
		/// Returns the one shared array rather than a copy, so an element written by any caller is
		/// seen by every later reader.
		/// </summary>
		public static String[] All {
			get {
				return _all;
			}
		}

		static WeatherConditionsAttribute() {
			// The order here is the order of All; its last entries do not follow the order of the
			// constant declarations.
			_all = new String[]{ResultsFound,TempTrend,DayNight,EnhancedWeather,CodedWeather
						,TwentyFourHrPrecip
						,SixHrPrecip
						,ThreeHrPrecip
						,TwentyFourHrMin
						,TwentyFourHrMax
						,SixHrMax
						,SnowDepth
						,FeelsLikeC
						,FeelsLikeF
						,WndChillC
						,WndChillF
						,HeatIdxC
						,HeatIdxF
						,Visibility
						,Ceiling
						,IconCode
						,Sky
						,Weather
						,Pressure
						,WndGustMph
						,WndDirCardinal
						,WndDirDegr
						,WndSpdMph
						,RelHumidity
						,DewPtC
						,DewPtF
						,TempC
						,TempF
						,ReportTime
						,EntryTime
						,PostalCode,
						EntryType,
						CountryCode
			};
		}
	}
}
