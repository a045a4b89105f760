/*
 * Converts a WeatherConditions object to and from an XElement for the loader framework. The Loader
 * attribute links the class to WeatherConditions, and the constructor hands two names to
 * LoaderBase. The createFromXml and createXml overrides fill the object from XML and write it
 * back, one key per property. Unlike the EntityData mapping in WeatherHelper, both directions here
 * include CountryCode, and WndSpdKph stays a string in both.
 */
using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.weather.loader
{
    /// <summary>
    /// Loader for the Weather Page object.
    /// </summary>
    [Loader(typeof(WeatherConditions))]
    public class WeatherConditionsLoader : LoaderBase<WeatherConditions>
    {
        #region Constructors
        /// <summary>
        /// Takes no arguments; the two names passed to LoaderBase are the same for every instance
        /// of this loader.
        /// </summary>
        public WeatherConditionsLoader() : base("WeatherConditions", "WeatherConditionsSet")
        {

        }
        /// <summary>
        /// Loader for creating the entire weather conditions object (as opposed to creating a individual condition in set).
        /// </summary>
        /// <param name="weatherConditionsXml">XML element to pull data from.</param>
        /// <param name="weatherConditions">Object to load XML data into.</param>
        protected void GetWeatherConditionsFromXml(XElement weatherConditionsXml, WeatherConditions weatherConditions)
        {

        }
        #endregion Constructors
        /// <summary>
        /// Loader for creating a individual condition.
        /// </summary>
        /// <param name="weatherConditionsXml">XML element to pull data from.</param>
        /// <param name="weatherConditions">Object to load XML data into.</param>
        protected override void createFromXml(XElement weatherConditionsXml, WeatherConditions weatherConditions)
        {
            // Reads each property under a key equal to its name. The getter chosen for a key
            // (GetBool, GetString, GetDecimal, GetInt, GetDateTime) must match the type createXml
            // writes for that key.
            weatherConditions.ResultsFound = weatherConditionsXml.GetBool("ResultsFound");
            weatherConditions.TempTrend = weatherConditionsXml.GetString("TempTrend");
            weatherConditions.DayNight = weatherConditionsXml.GetString("DayNight");
            weatherConditions.EnhancedWeather = weatherConditionsXml.GetString("EnhancedWeather");
            weatherConditions.CodedWeather = weatherConditionsXml.GetString("CodedWeather");
            // Precipitation, snow depth and pressure are read as decimals, while temperatures,
            // wind gusts, wind direction and humidity below come through GetInt.
            weatherConditions.TwentyFourHrPrecip = weatherConditionsXml.GetDecimal("TwentyFourHrPrecip");
            weatherConditions.TwentyFourHrPrecipMetric = weatherConditionsXml.GetDecimal("TwentyFourHrPrecipMetric");
            weatherConditions.SixHrPrecip = weatherConditionsXml.GetDecimal("SixHrPrecip");
            weatherConditions.ThreeHrPrecip = weatherConditionsXml.GetDecimal("ThreeHrPrecip");
            weatherConditions.TwentyFourHrMin = weatherConditionsXml.GetInt("TwentyFourHrMin");
            weatherConditions.TwentyFourHrMinMetric = weatherConditionsXml.GetInt("TwentyFourHrMinMetric");
            weatherConditions.SixHrMin = weatherConditionsXml.GetInt("SixHrMin");
            weatherConditions.TwentyFourHrMax = weatherConditionsXml.GetInt("TwentyFourHrMax");
            weatherConditions.TwentyFourHrMaxMetric = weatherConditionsXml.GetInt("TwentyFourHrMaxMetric");
            weatherConditions.SixHrMax = weatherConditionsXml.GetInt("SixHrMax");
            weatherConditions.SnowDepth = weatherConditionsXml.GetDecimal("SnowDepth");
            weatherConditions.FeelsLikeC = weatherConditionsXml.GetInt("FeelsLikeC");
            weatherConditions.FeelsLikeF = weatherConditionsXml.GetInt("FeelsLikeF");
            weatherConditions.WndChillC = weatherConditionsXml.GetInt("WndChillC");
            weatherConditions.WndChillF = weatherConditionsXml.GetInt("WndChillF");
            weatherConditions.HeatIdxC = weatherConditionsXml.GetInt("HeatIdxC");
            weatherConditions.HeatIdxF = weatherConditionsXml.GetInt("HeatIdxF");
            weatherConditions.Visibility = weatherConditionsXml.GetInt("Visibility");
            weatherConditions.Ceiling = weatherConditionsXml.GetInt("Ceiling");
            weatherConditions.IconCode = weatherConditionsXml.GetInt("IconCode");
            weatherConditions.Sky = weatherConditionsXml.GetString("Sky");
            weatherConditions.Weather = weatherConditionsXml.GetString("Weather");
            weatherConditions.Pressure = weatherConditionsXml.GetDecimal("Pressure");
            weatherConditions.PressureMetric = weatherConditionsXml.GetDecimal("PressureMetric");
            weatherConditions.WndGustMph = weatherConditionsXml.GetInt("WndGustMph");
            weatherConditions.WndGustKph = weatherConditionsXml.GetInt("WndGustKph");
            weatherConditions.WndDirCardinal = weatherConditionsXml.GetString("WndDirCardinal");
            weatherConditions.WndDirDegr = weatherConditionsXml.GetInt("WndDirDegr");
            // Both wind speeds are read as text rather than numbers. Only the EntityData
            // conversion in WeatherHelper turns WndSpdKph into an integer.
            weatherConditions.WndSpdMph = weatherConditionsXml.GetString("WndSpdMph");
            weatherConditions.WndSpdKph = weatherConditionsXml.GetString("WndSpdKph");
            weatherConditions.RelHumidity = weatherConditionsXml.GetInt("RelHumidity");
            weatherConditions.DewPtC = weatherConditionsXml.GetInt("DewPtC");
            weatherConditions.DewPtF = weatherConditionsXml.GetInt("DewPtF");
            weatherConditions.TempC = weatherConditionsXml.GetInt("TempC");
            weatherConditions.TempF = weatherConditionsXml.GetInt("TempF");
            // EntryTime is read with no fallback argument, unlike EntryType on the next line.
            weatherConditions.EntryTime = weatherConditionsXml.GetDateTime("EntryTime");
            // GetEnum is given WeatherConditionsEntryType.Default as the value to use for this
            // key, and createXml writes the enum by name to match.
            weatherConditions.EntryType = weatherConditionsXml.GetEnum("EntryType", WeatherConditionsEntryType.Default);
            weatherConditions.ReportTime = weatherConditionsXml.GetString("ReportTime");
            weatherConditions.PostalCode = weatherConditionsXml.GetString("PostalCode");
            // CountryCode is filled here even though the EntityData conversion in WeatherHelper
            // neither reads nor writes it.
            weatherConditions.CountryCode = weatherConditionsXml.GetString("CountryCode");
        }

        protected override void createXml(WeatherConditions weatherConditions, XElement weatherConditionsXml)
        {
            // Each SetValue call takes the key, the value and a third argument of the value's
            // type: false, a null string, 0m, 0L or DateTime.MinValue. The (string)null casts give
            // that third argument the string type.
            weatherConditionsXml.SetValue("ResultsFound", weatherConditions.ResultsFound, false);
            weatherConditionsXml.SetValue("TempTrend", weatherConditions.TempTrend, (string)null);
            weatherConditionsXml.SetValue("DayNight", weatherConditions.DayNight, (string)null);
            weatherConditionsXml.SetValue("EnhancedWeather", weatherConditions.EnhancedWeather, (string)null);
            weatherConditionsXml.SetValue("CodedWeather", weatherConditions.CodedWeather, (string)null);
            // Decimal keys pair with 0m and integer keys with 0L, so the third argument's type
            // follows the types that createFromXml reads back through GetDecimal and GetInt.
            weatherConditionsXml.SetValue("TwentyFourHrPrecip", weatherConditions.TwentyFourHrPrecip, 0m);
            weatherConditionsXml.SetValue("TwentyFourHrPrecipMetric", weatherConditions.TwentyFourHrPrecipMetric, 0m);
            weatherConditionsXml.SetValue("SixHrPrecip", weatherConditions.SixHrPrecip, 0m);
            weatherConditionsXml.SetValue("ThreeHrPrecip", weatherConditions.ThreeHrPrecip, 0m);
            weatherConditionsXml.SetValue("TwentyFourHrMin", weatherConditions.TwentyFourHrMin, 0L);
            weatherConditionsXml.SetValue("TwentyFourHrMinMetric", weatherConditions.TwentyFourHrMinMetric, 0L);
            weatherConditionsXml.SetValue("SixHrMin", weatherConditions.SixHrMin, 0L);
            weatherConditionsXml.SetValue("TwentyFourHrMax", weatherConditions.TwentyFourHrMax, 0L);
            weatherConditionsXml.SetValue("TwentyFourHrMaxMetric", weatherConditions.TwentyFourHrMaxMetric, 0L);
            weatherConditionsXml.SetValue("SixHrMax", weatherConditions.SixHrMax, 0L);
            weatherConditionsXml.SetValue("SnowDepth", weatherConditions.SnowDepth, 0m);
            weatherConditionsXml.SetValue("FeelsLikeC", weatherConditions.FeelsLikeC, 0L);
            weatherConditionsXml.SetValue("FeelsLikeF", weatherConditions.FeelsLikeF, 0L);
            weatherConditionsXml.SetValue("WndChillC", weatherConditions.WndChillC, 0L);
            weatherConditionsXml.SetValue("WndChillF", weatherConditions.WndChillF, 0L);
            weatherConditionsXml.SetValue("HeatIdxC", weatherConditions.HeatIdxC, 0L);
            weatherConditionsXml.SetValue("HeatIdxF", weatherConditions.HeatIdxF, 0L);
            weatherConditionsXml.SetValue("Visibility", weatherConditions.Visibility, 0L);
            weatherConditionsXml.SetValue("Ceiling", weatherConditions.Ceiling, 0L);
            weatherConditionsXml.SetValue("IconCode", weatherConditions.IconCode, 0L);
            weatherConditionsXml.SetValue("Sky", weatherConditions.Sky, (string)null);
            weatherConditionsXml.SetValue("Weather", weatherConditions.Weather, (string)null);
            weatherConditionsXml.SetValue("Pressure", weatherConditions.Pressure, 0m);
            weatherConditionsXml.SetValue("PressureMetric", weatherConditions.PressureMetric, 0m);
            weatherConditionsXml.SetValue("WndGustMph", weatherConditions.WndGustMph, 0L);
            weatherConditionsXml.SetValue("WndGustKph", weatherConditions.WndGustKph, 0L);
            weatherConditionsXml.SetValue("WndDirCardinal", weatherConditions.WndDirCardinal, (string)null);
            weatherConditionsXml.SetValue("WndDirDegr", weatherConditions.WndDirDegr, 0L);
            weatherConditionsXml.SetValue("WndSpdMph", weatherConditions.WndSpdMph, (string)null);
            // WndSpdKph is written as the same text that was read, with no numeric parsing.
            weatherConditionsXml.SetValue("WndSpdKph", weatherConditions.WndSpdKph, (string)null);
            weatherConditionsXml.SetValue("RelHumidity", weatherConditions.RelHumidity, 0L);
            weatherConditionsXml.SetValue("DewPtC", weatherConditions.DewPtC, 0L);
            weatherConditionsXml.SetValue("DewPtF", weatherConditions.DewPtF, 0L);
            weatherConditionsXml.SetValue("TempC", weatherConditions.TempC, 0L);
            weatherConditionsXml.SetValue("TempF", weatherConditions.TempF, 0L);
            // EntryTime's third argument is plain DateTime.MinValue, not the ToUniversalTime form
            // that WeatherHelper uses as its fallback.
            weatherConditionsXml.SetValue("EntryTime", weatherConditions.EntryTime, DateTime.MinValue);
            // The enum is written by name with ToString so that GetEnum in createFromXml can parse
            // it back into WeatherConditionsEntryType.
            weatherConditionsXml.SetValue("EntryType", weatherConditions.EntryType.ToString(), (string)null);
            weatherConditionsXml.SetValue("ReportTime", weatherConditions.ReportTime, (string)null);
            // CountryCode is written here, matching its read in createFromXml, so it survives a
            // round trip through XML.
            weatherConditionsXml.SetValue("CountryCode", weatherConditions.CountryCode, (string)null);
            weatherConditionsXml.SetValue("PostalCode", weatherConditions.PostalCode, (string)null);
        }
    }
}
