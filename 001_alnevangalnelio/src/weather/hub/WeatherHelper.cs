/*
 * Maps weather conditions between the WeatherConditions model and EntityData records of the
 * "alnevan_Weather.alnevan_WeatherConditions" definition, one key per property name.
 * CreateWeatherConditionEntity builds one record, and GetWeatherConditionEntities applies it to
 * each item of a list in order. The two set methods compare arrays of such records by their
 * "ReportTime" string alone, so two records with equal ReportTime count as the same report however
 * their other fields differ. CountryCode is not among the keys written or read here.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.weather.hub
{
    /// <summary>
    /// Class used to translate between WeatherConditions objects and Weather Hub EntityData objects.
    /// </summary>
    public static class WeatherHelper
    {
        /// <summary>
        /// Takes a Weather Hub EntityData object, and translates it into a WeatherConditions object.
        /// </summary>
        /// <param name="entity">Weather Hub EntityData Object.</param>
        /// <returns> WeatherConditions <see cref="WeatherConditions"/></returns>
        public static WeatherConditions CreateWeatherConditionFromEntity(EntityData entity)
        {
            // Each numeric and boolean read passes an explicit fallback (false, 0m or 0L).
            // EntryTime falls back to DateTime.MinValue run through ToUniversalTime, and EntryType
            // falls back to WeatherConditionsEntryType.Default when EnumHelper cannot parse the
            // stored text. String keys are read with no fallback argument. WndSpdKph is read here
            // with String, while CreateWeatherConditionEntity writes it with Integer.
            WeatherConditions weatherConditions = new WeatherConditions
            {
                ResultsFound = entity.BooleanOrDefault("ResultsFound", false),
                TempTrend = entity.String("TempTrend"),
                DayNight = entity.String("DayNight"),
                EnhancedWeather = entity.String("EnhancedWeather"),
                CodedWeather = entity.String("CodedWeather"),
                TwentyFourHrPrecip = entity.DecimalOrDefault("TwentyFourHrPrecip", 0m),
                TwentyFourHrPrecipMetric = entity.DecimalOrDefault("TwentyFourHrPrecipMetric", 0m),
                SixHrPrecip = entity.DecimalOrDefault("SixHrPrecip", 0m),
                ThreeHrPrecip = entity.DecimalOrDefault("ThreeHrPrecip", 0m),
                TwentyFourHrMin = entity.IntegerOrDefault("TwentyFourHrMin", 0L),
                TwentyFourHrMinMetric = entity.IntegerOrDefault("TwentyFourHrMinMetric", 0L),
                SixHrMin = entity.IntegerOrDefault("SixHrMin", 0L),
                TwentyFourHrMax = entity.IntegerOrDefault("TwentyFourHrMax", 0L),
                TwentyFourHrMaxMetric = entity.IntegerOrDefault("TwentyFourHrMaxMetric", 0L),
                SixHrMax = entity.IntegerOrDefault("SixHrMax", 0L),
                SnowDepth = entity.DecimalOrDefault("SnowDepth", 0m),
                FeelsLikeC = entity.IntegerOrDefault("FeelsLikeC", 0L),
                FeelsLikeF = entity.IntegerOrDefault("FeelsLikeF", 0L),
                WndChillC = entity.IntegerOrDefault("WndChillC", 0L),
                WndChillF = entity.IntegerOrDefault("WndChillF", 0L),
                HeatIdxC = entity.IntegerOrDefault("HeatIdxC", 0L),
                HeatIdxF = entity.IntegerOrDefault("HeatIdxF", 0L),
                Visibility = entity.IntegerOrDefault("Visibility", 0L),
                Ceiling = entity.IntegerOrDefault("Ceiling", 0L),
                IconCode = entity.IntegerOrDefault("IconCode", 0L),
                Sky = entity.String("Sky"),
                Weather = entity.String("Weather"),
                Pressure = entity.DecimalOrDefault("Pressure", 0m),
                PressureMetric = entity.DecimalOrDefault("PressureMetric", 0m),
                WndGustMph = entity.IntegerOrDefault("WndGustMph", 0L),
                WndGustKph = entity.IntegerOrDefault("WndGustKph", 0L),
                WndDirCardinal = entity.String("WndDirCardinal"),
                WndDirDegr = entity.IntegerOrDefault("WndDirDegr", 0L),
                WndSpdMph = entity.String("WndSpdMph"),
                WndSpdKph = entity.String("WndSpdKph"),
                RelHumidity = entity.IntegerOrDefault("RelHumidity", 0L),
                DewPtC = entity.IntegerOrDefault("DewPtC", 0L),
                DewPtF = entity.IntegerOrDefault("DewPtF", 0L),
                TempC = entity.IntegerOrDefault("TempC", 0L),
                TempF = entity.IntegerOrDefault("TempF", 0L),
                ReportTime = entity.String("ReportTime"),
                EntryTime = entity.DateTimeOrDefault("EntryTime", DateTime.MinValue.ToUniversalTime()),
                PostalCode = entity.String("PostalCode"),
                EntryType = EnumHelper<WeatherConditionsEntryType>.Parse(entity.String("EntryType"), WeatherConditionsEntryType.Default),
            };
            return weatherConditions;
        }
        /// <summary>
        /// Takes a WeatherConditions object, and translates it into a Weather Hub EntityData object.
        /// </summary>
        /// <param name="weatherConditions">Weather Conditions Object <see cref="WeatherConditions"/>.</param>
        /// <returns> Weather Hub EntityData</returns>
        public static EntityData CreateWeatherConditionEntity(WeatherConditions weatherConditions)
        {
            // The definition name set here ties the record to its entity type. Every key below is
            // written onto this same instance, which is then returned.
            EntityData entity = new EntityData().EntityDef("alnevan_Weather.alnevan_WeatherConditions");

            // Keys match the property names one to one, so a key renamed here must also be renamed
            // in CreateWeatherConditionFromEntity, or the reader will no longer find it.
            entity.Boolean("ResultsFound", weatherConditions.ResultsFound);
            entity.String("TempTrend", weatherConditions.TempTrend);
            entity.String("DayNight", weatherConditions.DayNight);
            entity.String("EnhancedWeather", weatherConditions.EnhancedWeather);
            entity.String("CodedWeather", weatherConditions.CodedWeather);
            entity.Decimal("TwentyFourHrPrecip", weatherConditions.TwentyFourHrPrecip);
            entity.Decimal("TwentyFourHrPrecipMetric", weatherConditions.TwentyFourHrPrecipMetric);
            entity.Decimal("SixHrPrecip", weatherConditions.SixHrPrecip);
            entity.Decimal("ThreeHrPrecip", weatherConditions.ThreeHrPrecip);
            entity.Integer("TwentyFourHrMin", weatherConditions.TwentyFourHrMin);
            entity.Integer("TwentyFourHrMinMetric", weatherConditions.TwentyFourHrMinMetric);
            entity.Integer("SixHrMin", weatherConditions.SixHrMin);
            entity.Integer("TwentyFourHrMax", weatherConditions.TwentyFourHrMax);
            entity.Integer("TwentyFourHrMaxMetric", weatherConditions.TwentyFourHrMaxMetric);
            entity.Integer("SixHrMax", weatherConditions.SixHrMax);
            entity.Decimal("SnowDepth", weatherConditions.SnowDepth);
            entity.Integer("FeelsLikeC", weatherConditions.FeelsLikeC);
            entity.Integer("FeelsLikeF", weatherConditions.FeelsLikeF);
            entity.Integer("WndChillC", weatherConditions.WndChillC);
            entity.Integer("WndChillF", weatherConditions.WndChillF);
            entity.Integer("HeatIdxC", weatherConditions.HeatIdxC);
            entity.Integer("HeatIdxF", weatherConditions.HeatIdxF);
            entity.Integer("Visibility", weatherConditions.Visibility);
            entity.Integer("Ceiling", weatherConditions.Ceiling);
            entity.Integer("IconCode", weatherConditions.IconCode);
            entity.String("Sky", weatherConditions.Sky);
            entity.String("Weather", weatherConditions.Weather);
            entity.Decimal("Pressure", weatherConditions.Pressure);
            entity.Decimal("PressureMetric", weatherConditions.PressureMetric);
            entity.Integer("WndGustMph", weatherConditions.WndGustMph);
            entity.Integer("WndGustKph", weatherConditions.WndGustKph);
            entity.String("WndDirCardinal", weatherConditions.WndDirCardinal);
            entity.Integer("WndDirDegr", weatherConditions.WndDirDegr);
            // WndSpdMph is kept as text, while its kilometre counterpart below is converted to a
            // number.
            entity.String("WndSpdMph", weatherConditions.WndSpdMph);

            // Insert the Weather Condition Speed Kmh into the database if isn't empty.
            if (!string.IsNullOrEmpty(weatherConditions.WndSpdKph))
            {
                // Must use TryParse to ignore unwated fields like "N/A" from the api.
                long.TryParse(weatherConditions.WndSpdKph, out long spdKphValue);
                // When WndSpdKph is null or empty, the key is not written at all. Otherwise, text
                // that does not parse as a long, such as "N/A", leaves spdKphValue at 0, because
                // TryParse sets its out value to zero on failure. So "N/A" is stored as 0 and "12"
                // as 12, and a stored 0 cannot tell failed text from a real zero.
                entity.Integer("WndSpdKph", spdKphValue);
            }
            entity.Integer("RelHumidity", weatherConditions.RelHumidity);
            entity.Integer("DewPtC", weatherConditions.DewPtC);
            entity.Integer("DewPtF", weatherConditions.DewPtF);
            entity.Integer("TempC", weatherConditions.TempC);
            entity.Integer("TempF", weatherConditions.TempF);
            entity.String("ReportTime", weatherConditions.ReportTime);
            entity.DateTime("EntryTime", weatherConditions.EntryTime);
            // The enum is stored by its name, which is the text EnumHelper parses back in
            // CreateWeatherConditionFromEntity.
            entity.String("EntryType", weatherConditions.EntryType.ToString());
            entity.String("PostalCode", weatherConditions.PostalCode);
            return entity;
        }
        /// <summary>
        /// Translates a list of WeatherConditions into a list of an array of Weather Hub EntityData objects 
        /// </summary>
        /// <param name="weatherConditions">List of WeatherConditions <see cref="WeatherConditions"/>.</param>
        /// <returns> Weather Hub EntityData</returns>
        public static EntityData[] GetWeatherConditionEntities(List<WeatherConditions> weatherConditions)
            => weatherConditions.Select(CreateWeatherConditionEntity).ToArray();

        /// <summary>
        /// Gets the difference in sets of EntityData.
        /// </summary>
        /// <param name="setOne">Entity Data Array One.</param>
        /// <param name="setTwo">Entity Data Array Two.</param>
        /// <returns> Weather Hub EntityData</returns>
        public static EntityData[] GetEntitySetDiffWeatherConditions(EntityData[] setOne, EntityData[] setTwo)
        {
            // Collects the records of setOne whose ReportTime appears nowhere in setTwo, keeping
            // setOne's order and any duplicates within setOne. For example, setOne with times
            // "10:00" and "11:00" against setTwo with "11:00" gives a one-item array holding the
            // "10:00" record. An empty setTwo returns every record of setOne, and an empty setOne
            // returns an empty array. The work grows as the product of the two lengths.
            List<EntityData> setDiff = new List<EntityData>();
            foreach (EntityData one in setOne)
            {
                bool isThere = false;
                foreach (EntityData two in setTwo)
                {
                    // Both values are fetched again for every pair. The == operator compares the
                    // strings ordinally and counts two nulls as equal, so two records that both
                    // return null for ReportTime match each other.
                    string oneReport = one.String("ReportTime");
                    string twoReport = two.String("ReportTime");
                    // accounts for cases where Weather.com returns data for same weather time but yet has different data.
                    if (oneReport == twoReport)
                    {
                        // The inner loop keeps going after a match; the flag only records that at
                        // least one match was found.
                        isThere = true;
                    }
                }
                if (isThere == false)
                {
                    setDiff.Add(one);
                }
            }
            return setDiff.ToArray();
        }
        /// <summary>
        /// Merges two sets of EntityData objects into one set.
        /// </summary>
        /// <param name="setOne">Entity Data Array One.</param>
        /// <param name="setTwo">Entity Data Array Two.</param>
        /// <returns> Weather Hub EntityData</returns>
        public static EntityData[] MergeWeatherConditions(EntityData[] setOne, EntityData[] setTwo)
        {
            // If both inputs are null the result is null. If only one is null, the other array is
            // returned as the same instance, not as a copy.
            if (setOne == null && setTwo == null)
            {
                return null;
            }
            else if (setOne == null)
            {
                return setTwo;
            }
            else if (setTwo == null)
            {
                return setOne;
            }
            else
            {
                List<EntityData> setDiff = new List<EntityData>();
                // All of setOne goes in first, unfiltered. Duplicates inside setOne survive, and
                // setOne's record is the one kept when both sets share a ReportTime.
                setDiff.AddRange(setOne);

                foreach (EntityData two in setTwo)
                {
                    bool isThere = false;
                    // Each record of setTwo is checked against setOne only, not against setTwo
                    // records already appended. So two setTwo records sharing a ReportTime that
                    // setOne lacks are both added. For example, setOne "10:00" with setTwo "10:00"
                    // and "11:00" gives the "10:00" record from setOne followed by the "11:00"
                    // record from setTwo.
                    foreach (EntityData one in setOne)
                    {
                        string oneReport = one.String("ReportTime");
                        string twoReport = two.String("ReportTime");
                        // accounts for cases where Weather.com returns data for same weather time but yet has different data.
                        if (oneReport == twoReport)
                        {
                            isThere = true;
                        }
                    }
                    if (isThere == false)
                    {
                        setDiff.Add(two);
                    }
                }
                return setDiff.ToArray();
            }
        }
    }
}
