/*
 * Translates weather observations between the WeatherConditions object and the generic Entity
 * attribute store, and works on sets of those entities. CreateWeatherConditionEntity and
 * CreateWeatherConditionFromEntity map the same attribute keys in opposite directions,
 * GetWeatherConditionEntities wraps a list of converted entities in an EntitySet, and the diff and
 * merge methods compare entities only by the text of their ReportTime attribute. GetNearestHour
 * rounds a time to the hour and backs WeatherConditions.EntryTimeToNearestHour.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.weather
{
	public static class WeatherHelper
	{
        /// <summary>
        /// Missing numeric and boolean attributes fall back to 0 or false; text attributes are read
        /// with no default value supplied.
        /// </summary>
        public static WeatherConditions CreateWeatherConditionFromEntity(Entity entity) {

            WeatherConditions wc = new WeatherConditions();
            wc.ResultsFound = entity.GetValueBoolean("ResultsFound", false);
            wc.TempTrend = entity.GetValueText("TempTrend");
            wc.DayNight = entity.GetValueText("DayNight");
            wc.EnhancedWeather = entity.GetValueText("EnhancedWeather");
            wc.CodedWeather = entity.GetValueText("CodedWeather");
            wc.SixHrPrecip = entity.GetValueNumber("SixHrPrecip", 0.0M);
            wc.ThreeHrPrecip = entity.GetValueNumber("ThreeHrPrecip", 0.0M);
            wc.TwentyFourHrPrecip = entity.GetValueNumber("TwentyFourHrPrecip", 0.0M);
            // TwentyFourHrPrecip is assigned before its metric counterpart; a stored metric of 0
            // leaves the backing field zero, so a later read derives millimetres from the inches
            // value.
            wc.TwentyFourHrPrecipMetric = entity.GetValueNumber("TwentyFourHrPrecipMetric", 0.0M);
            wc.TwentyFourHrMin = entity.GetValueInteger("TwentyFourHrMin", 0);
            wc.TwentyFourHrMinMetric = entity.GetValueInteger("TwentyFourHrMinMetric", 0);
            wc.TwentyFourHrMax = entity.GetValueInteger("TwentyFourHrMax", 0);
            wc.TwentyFourHrMaxMetric = entity.GetValueInteger("TwentyFourHrMaxMetric", 0);
            wc.Sky = entity.GetValueText("Sky");
            wc.Weather = entity.GetValueText("Weather");
            wc.Pressure = entity.GetValueNumber("Pressure", 0.0M);
            wc.PressureMetric = entity.GetValueNumber("PressureMetric", 0.0M);
            wc.WndGustMph = entity.GetValueInteger("WndGustMph", 0);
            wc.WndGustKph = entity.GetValueInteger("WndGustKph", 0);
            wc.WndDirCardinal = entity.GetValueText("WndDirCardinal");
            wc.WndDirDegr = entity.GetValueInteger("WndDirDegr", 0);
            wc.WndSpdMph = entity.GetValueText("WndSpdMph");
            // Stored kph text is kept as is; if what is read here is null or empty, later reads
            // derive it from WndSpdMph.
            wc.WndSpdKph = entity.GetValueText("WndSpdKph");
            wc.RelHumidity = entity.GetValueInteger("RelHumidity", 0);
            wc.SixHrMin = entity.GetValueInteger("SixHrMin", 0);
            wc.SixHrMax = entity.GetValueInteger("SixHrMax", 0);
            wc.SnowDepth = entity.GetValueNumber("SnowDepth", 0.0M);
            wc.FeelsLikeC = entity.GetValueInteger("FeelsLikeC", 0);
            wc.FeelsLikeF = entity.GetValueInteger("FeelsLikeF", 0);
            wc.WndChillC = entity.GetValueInteger("WndChillC", 0);
            wc.WndChillF = entity.GetValueInteger("WndChillF", 0);
            wc.HeatIdxC = entity.GetValueInteger("HeatIdxC", 0);
            wc.HeatIdxF = entity.GetValueInteger("HeatIdxF", 0);
            wc.Visibility = entity.GetValueInteger("Visibility", 0);
            wc.Ceiling = entity.GetValueInteger("Ceiling", 0);
            wc.IconCode = entity.GetValueInteger("IconCode", 0);
            wc.DewPtC = entity.GetValueInteger("DewPtC", 0);
            wc.DewPtF = entity.GetValueInteger("DewPtF", 0);
            wc.TempC = entity.GetValueInteger("TempC", 0);
            wc.TempF = entity.GetValueInteger("TempF", 0);
            wc.ReportTime = entity.GetValueText("ReportTime");
            // An entity without EntryTime gets DateTime.MinValue passed through ToUniversalTime as
            // its fallback.
            wc.EntryTime = entity.GetValueDate("EntryTime", DateTime.MinValue.ToUniversalTime());
            wc.CountryCode = entity.GetValueText("CountryCode");
            wc.PostalCode = entity.GetValueText("PostalCode");
			// EntryType is stored as the enum name that CreateWeatherConditionEntity writes, and
			// is turned back into the enum here with Default passed as the second argument.
			wc.EntryType = EnumHelper<WeatherConditionsEntryType>.Parse(entity.GetValueText("EntryType"), WeatherConditionsEntryType.Default); 
			
            return wc;
        }

		/// <summary>
		/// Writes every property under the same key that CreateWeatherConditionFromEntity reads,
		/// tagging the entity with a fixed EntityDef. The metric and kph properties are read
		/// through their getters, so values derived from the imperial readings are stored too; e.g.
		/// TwentyFourHrMin 50 with no metric set is saved with TwentyFourHrMinMetric 10.
		/// </summary>
		public static Entity CreateWeatherConditionEntity(WeatherConditions weatherConditions) {
			Entity weatherConditionEntity = new Entity();
			weatherConditionEntity.EntityDef = "alnevan_Weather.alnevan_WeatherConditions";
			weatherConditionEntity.SetValueBoolean("ResultsFound", weatherConditions.ResultsFound);
			weatherConditionEntity.SetValueText("TempTrend", weatherConditions.TempTrend);
			weatherConditionEntity.SetValueText("DayNight", weatherConditions.DayNight);
			weatherConditionEntity.SetValueText("EnhancedWeather", weatherConditions.EnhancedWeather);
			weatherConditionEntity.SetValueText("CodedWeather", weatherConditions.CodedWeather);
			weatherConditionEntity.SetValueNumber("SixHrPrecip", weatherConditions.SixHrPrecip);
			weatherConditionEntity.SetValueNumber("ThreeHrPrecip", weatherConditions.ThreeHrPrecip);
			weatherConditionEntity.SetValueInteger("SixHrMin", weatherConditions.SixHrMin);
			weatherConditionEntity.SetValueNumber("TwentyFourHrPrecip", weatherConditions.TwentyFourHrPrecip);
			weatherConditionEntity.SetValueNumber("TwentyFourHrPrecipMetric", weatherConditions.TwentyFourHrPrecipMetric);
			weatherConditionEntity.SetValueInteger("TwentyFourHrMin", weatherConditions.TwentyFourHrMin);
			weatherConditionEntity.SetValueInteger("TwentyFourHrMinMetric", weatherConditions.TwentyFourHrMinMetric);
			weatherConditionEntity.SetValueInteger("TwentyFourHrMax", weatherConditions.TwentyFourHrMax);
			weatherConditionEntity.SetValueInteger("TwentyFourHrMaxMetric", weatherConditions.TwentyFourHrMaxMetric);
			weatherConditionEntity.SetValueText("Sky", weatherConditions.Sky);
			weatherConditionEntity.SetValueText("Weather", weatherConditions.Weather);
			weatherConditionEntity.SetValueNumber("Pressure", weatherConditions.Pressure);
			weatherConditionEntity.SetValueNumber("PressureMetric", weatherConditions.PressureMetric);
			weatherConditionEntity.SetValueInteger("WndGustMph", weatherConditions.WndGustMph);
			weatherConditionEntity.SetValueInteger("WndGustKph", weatherConditions.WndGustKph);
			weatherConditionEntity.SetValueText("WndDirCardinal", weatherConditions.WndDirCardinal);
			weatherConditionEntity.SetValueInteger("WndDirDegr", weatherConditions.WndDirDegr);
			weatherConditionEntity.SetValueText("WndSpdMph", weatherConditions.WndSpdMph);
			// Wind speed is text on the object but stored as an integer: null or empty kph text
			// writes no attribute, and text that fails Int64.TryParse leaves the out value 0, so 0
			// is written. For example WndSpdMph "12" with no kph set reads as "19" here and is
			// stored as 19.
			if (!String.IsNullOrEmpty(weatherConditions.WndSpdKph)) {
			  long iWndSpdKph;
			  Int64.TryParse(weatherConditions.WndSpdKph, out iWndSpdKph);
			  weatherConditionEntity.SetValueInteger("WndSpdKph", iWndSpdKph);
			}
			weatherConditionEntity.SetValueInteger("RelHumidity", weatherConditions.RelHumidity);
			weatherConditionEntity.SetValueInteger("SixHrMax", weatherConditions.SixHrMax);
			weatherConditionEntity.SetValueNumber("SnowDepth", weatherConditions.SnowDepth);
			weatherConditionEntity.SetValueInteger("FeelsLikeC", weatherConditions.FeelsLikeC);
			weatherConditionEntity.SetValueInteger("FeelsLikeF", weatherConditions.FeelsLikeF);
			weatherConditionEntity.SetValueInteger("WndChillC", weatherConditions.WndChillC);
			weatherConditionEntity.SetValueInteger("WndChillF", weatherConditions.WndChillF);
			weatherConditionEntity.SetValueInteger("HeatIdxC", weatherConditions.HeatIdxC);
			weatherConditionEntity.SetValueInteger("HeatIdxF", weatherConditions.HeatIdxF);
			weatherConditionEntity.SetValueInteger("Visibility", weatherConditions.Visibility);
			weatherConditionEntity.SetValueInteger("Ceiling", weatherConditions.Ceiling);
			weatherConditionEntity.SetValueInteger("IconCode", weatherConditions.IconCode);
			weatherConditionEntity.SetValueInteger("DewPtC", weatherConditions.DewPtC);
			weatherConditionEntity.SetValueInteger("DewPtF", weatherConditions.DewPtF);
			weatherConditionEntity.SetValueInteger("TempC", weatherConditions.TempC);
			weatherConditionEntity.SetValueInteger("TempF", weatherConditions.TempF);
			weatherConditionEntity.SetValueText("ReportTime", weatherConditions.ReportTime);
			weatherConditionEntity.SetValueDateTime("EntryTime", weatherConditions.EntryTime);
			weatherConditionEntity.SetValueText("EntryType", weatherConditions.EntryType.ToString());			
			weatherConditionEntity.SetValueText("PostalCode", weatherConditions.PostalCode);
			weatherConditionEntity.SetValueText("CountryCode", weatherConditions.CountryCode);

			return weatherConditionEntity;
		}

		/// <summary>
		/// Converts each item in list order and sets TotalRecords to the number converted; an empty
		/// list gives an empty set with TotalRecords 0.
		/// </summary>
		public static EntitySet GetWeatherConditionEntities(List<WeatherConditions> weatherConditions) {
			var entities = weatherConditions.Select(CreateWeatherConditionEntity).ToList();
			EntitySet entitySet = new EntitySet() {
				Entities = entities,
				TotalRecords = entities.Count
			};
			return entitySet;
		}

        /// <summary>
        /// Returns the entities of setOne whose ReportTime text equals that of no entity in setTwo,
        /// in setOne order; entities of setTwo are never added. Each setOne entry is checked
        /// against all of setTwo with no early exit, so the work grows as the product of the two
        /// sizes.
        /// </summary>
        public static EntitySet GetEntitySetDiffWeatherConditions(EntitySet setOne, EntitySet setTwo) {
            EntitySet diffEntitySet = new EntitySet();
            foreach (var one in setOne.Entities) {
                bool found = false;
                foreach (var two in setTwo.Entities) {
                    var oneReportTime = one.GetAttributeValue("ReportTime").ToString();
                    var twoReportTime = two.GetAttributeValue("ReportTime").ToString();
                    // Matching is by exact string equality of the ReportTime values after
                    // ToString, not by parsed time.
                    if (oneReportTime == twoReportTime) {
                        found = true;
                    }
                }
                if (!found) {
                    diffEntitySet.Entities.Add(one);
                }
            }
            return diffEntitySet;
        }

        /// <summary>
        /// Truncates to the whole hour, then adds an hour when the minute is 30 or more; seconds
        /// are ignored. 10:29:59 gives 10:00, 10:30 gives 11:00, and 23:45 gives 00:00 on the next
        /// day. DateTime.Date and AddHours keep the input's Kind.
        /// </summary>
        public static DateTime GetNearestHour(DateTime entryTime) {
            DateTime hour = entryTime.Date.AddHours(entryTime.TimeOfDay.Hours);
            if (entryTime.Minute >= 30) {
                hour = hour.AddHours(1);
            }
            return hour;
        }

        /// <summary>
        /// Utility function to merge weather sets and remove duplicates. Used to merge cached results with updated results
        /// </summary>
        /// <param name="setOne">The first weather entity set</param>
        /// <param name="setTwo">The second weather entity set</param>
        /// <returns>A merged weather entity set</returns>
        public static EntitySet MergeWeatherConditions(EntitySet setOne, EntitySet setTwo) {
            // If either set is null the other set itself is returned, and two nulls give null.
            if(setOne == null && setTwo == null) {
                return null;
            }
            if(setOne == null) {
                return setTwo;
            }
            if(setTwo == null) {
                return setOne;
            }

            // The result starts from setOne through the EntitySet constructor; entries of setTwo
            // are then appended only when no entity in setOne has the same ReportTime text, so on
            // a clash the setOne entry is kept.
            EntitySet mergedWeatherCondSet = new EntitySet(setOne, true);
            foreach(var weatherCond in setTwo.Entities) {
                bool found = false;
                // Only setOne is searched, not entries already appended, so two setTwo entities
                // sharing a ReportTime absent from setOne are both added.
                foreach(var savedWeatherCond in setOne.Entities) {
                    var reportTime1 = savedWeatherCond.GetAttributeValue("ReportTime").ToString();
                    var reportTime2 = weatherCond.GetAttributeValue("ReportTime").ToString();
                    if(reportTime1 == reportTime2) {
                        found = true;
                    }
                }
                if(!found) {
                    mergedWeatherCondSet.Entities.Add(weatherCond);
                }
            }
            return mergedWeatherCondSet;
        }
    }
}
