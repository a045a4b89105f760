/*
 * Holds one weather observation for a location as plain settable values, with each metric or kph
 * counterpart of an imperial reading derived lazily from that reading. The derived getters convert
 * only while their backing field is zero (or empty, for wind speed), then store the result, so
 * once read they keep that value even if the imperial source later changes. WeatherHelper copies
 * these values to and from entity attributes and supplies the hour rounding, and ToString formats
 * a readable summary.
 */
using System;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.weather {
	/// <summary>
	/// Weather conditions reported for a location at a point in time
	/// </summary>
	public class WeatherConditions {
		/// <summary>
		/// Backing fields for the derived metric and kph values; zero, or null or empty for the
		/// wind speed string, means not yet set or derived.
		/// </summary>
		private decimal _twentyFourHrPrecipMetric;
		private long _twentyFourHrMinMetric;
		private long _twentyFourHrMaxMetric;
		private long _wndGustKph;
		private String _wndSpdKph;

		public bool ResultsFound { get; set; }
		public String TempTrend { get; set; }
		public String DayNight { get; set; }
		public String EnhancedWeather { get; set; }
		public String CodedWeather { get; set; }
		public decimal TwentyFourHrPrecip { get; set; }

		/// <summary>
		/// 24 hour precipitation in millimeters; derived from inches when not set
		/// </summary>
		public decimal TwentyFourHrPrecipMetric {
			get {
				// A stored 0 counts as unset, so a real 0 mm reading is replaced by the converted
				// inches value; e.g. 0.5 in gives 0.5 × 25.4 = 12.7 mm, cached on first read.
				if (_twentyFourHrPrecipMetric == 0M && TwentyFourHrPrecip != 0M) {
					_twentyFourHrPrecipMetric = TwentyFourHrPrecip * 25.4M;
				}
				return _twentyFourHrPrecipMetric;
			}
			set {
				_twentyFourHrPrecipMetric = value;
			}
		}

		public decimal SixHrPrecip { get; set; }
		public decimal ThreeHrPrecip { get; set; }
		public long TwentyFourHrMin { get; set; }

		/// <summary>
		/// 24 hour minimum temperature in Celsius; derived from Fahrenheit when not set
		/// </summary>
		public long TwentyFourHrMinMetric {
			get {
				// Fahrenheit to Celsius, truncated toward zero by the long cast: 50F gives 18 × 5
				// / 9 = 10C, 30F gives −1.11 and so −1C, and 33F gives 0.56 and so 0C, which stays
				// unset and is recomputed on each read.
				if (_twentyFourHrMinMetric == 0 && TwentyFourHrMin != 0) {
					_twentyFourHrMinMetric = (long)((TwentyFourHrMin - 32M) * 5M / 9M);
				}
				return _twentyFourHrMinMetric;
			}
			set {
				_twentyFourHrMinMetric = value;
			}
		}

		public long SixHrMin { get; set; }
		public long TwentyFourHrMax { get; set; }

		/// <summary>
		/// 24 hour maximum temperature in Celsius; derived from Fahrenheit when not set
		/// </summary>
		public long TwentyFourHrMaxMetric {
			get {
				if (_twentyFourHrMaxMetric == 0 && TwentyFourHrMax != 0) {
					// Same conversion, truncation and caching rule as TwentyFourHrMinMetric.
					_twentyFourHrMaxMetric = (long)((TwentyFourHrMax - 32M) * 5M / 9M);
				}
				return _twentyFourHrMaxMetric;
			}
			set {
				_twentyFourHrMaxMetric = value;
			}
		}

		public long SixHrMax { get; set; }
		public decimal SnowDepth { get; set; }
		public long FeelsLikeC { get; set; }
		public long FeelsLikeF { get; set; }
		public long WndChillC { get; set; }
		public long WndChillF { get; set; }
		public long HeatIdxC { get; set; }
		public long HeatIdxF { get; set; }
		public long Visibility { get; set; }
		public long Ceiling { get; set; }
		public long IconCode { get; set; }
		public String Sky { get; set; }
		public String Weather { get; set; }
		public decimal Pressure { get; set; }
		public decimal PressureMetric { get; set; }
		public long WndGustMph { get; set; }

		/// <summary>
		/// Wind gust in kilometers per hour; derived from miles per hour when not set
		/// </summary>
		public long WndGustKph {
			get {
				// The kph value is truncated, e.g. 10 mph × 1.609344 = 16.09 gives 16.
				if (_wndGustKph == 0 && WndGustMph != 0) {
					_wndGustKph = (long)(WndGustMph * 1.609344M);
				}
				return _wndGustKph;
			}
			set {
				_wndGustKph = value;
			}
		}

		public String WndDirCardinal { get; set; }
		public long WndDirDegr { get; set; }
		public String WndSpdMph { get; set; }

		/// <summary>
		/// Wind speed in kilometers per hour; derived from miles per hour when not set
		/// </summary>
		public String WndSpdKph {
			get {
				int mph;
				// The mph text is converted only when it parses as a whole Int32, so text such as
				// "12.5" or a word leaves the result null. For example "12" gives 19.31, cast to
				// 19, returned as "19".
				if (String.IsNullOrEmpty(_wndSpdKph) && !String.IsNullOrEmpty(WndSpdMph) && Int32.TryParse(WndSpdMph, out mph)) {
					_wndSpdKph = ((int)(mph * 1.609344M)).ToString();
				}
				return _wndSpdKph;
			}
			set {
				_wndSpdKph = value;
			}
		}

		public long RelHumidity { get; set; }
		public long DewPtC { get; set; }
		public long DewPtF { get; set; }
		public long TempC { get; set; }
		public long TempF { get; set; }
		public String ReportTime { get; set; }
		public DateTime EntryTime { get; set; }

		/// <summary>
		/// The entry time rounded to the nearest hour
		/// </summary>
		public DateTime EntryTimeToNearestHour {
			get {
				// Recomputed from EntryTime on every read; nothing is cached.
				return WeatherHelper.GetNearestHour(EntryTime);
			}
		}

		public WeatherConditionsEntryType EntryType { get; set; }
		public String CountryCode { get; set; }
		public String PostalCode { get; set; }

		public override String ToString() {
			StringBuilder text = new StringBuilder();
			// The UTC suffix is fixed text; EntryTime is formatted as stored, in the current
			// culture's short time pattern, with no conversion.
			text.AppendLine("Time: " + EntryTime.ToShortTimeString() + " UTC");
			text.AppendLine();
			text.AppendLine("Weather: " + Weather);
			text.AppendLine(String.Format("Temp: {0}F / {1}C", TempF, TempC));
			text.AppendLine(String.Format("Relative Humidity: {0}%", RelHumidity));
			text.AppendLine("Sky: " + Sky);
			// Reading the kph and metric properties here and below can trigger and cache their
			// derived values.
			text.AppendLine("Wind Speed: " + WndSpdMph + " MPH / " + WndSpdKph + " KPH");
			text.AppendLine("Wind Direction: " + WndDirCardinal);
			text.AppendLine(String.Format("Wind Gust: {0} MPH / {1} KPH", WndGustMph, WndGustKph));
			text.AppendLine(String.Format("Pressure: {0} in. / {1} mm.", Pressure, PressureMetric));
			text.AppendLine(String.Format("24 Hour Precipitation: {0} in. / {1} mm.", TwentyFourHrPrecip, TwentyFourHrPrecipMetric));
			text.AppendLine(String.Format("24 Hour Minimum Temperature: {0}F / {1}C", TwentyFourHrMin, TwentyFourHrMinMetric));
			text.AppendLine(String.Format("24 Hour Maximum Temperature: {0}F / {1}C", TwentyFourHrMax, TwentyFourHrMaxMetric));
			return text.ToString();
		}
	}
}
