/*
 * Exposes four weather values as pairs of a nullable getter and a chaining setter over the
 * inherited property collection, each stored under a key equal to its method name; setters return
 * the same instance so calls can be chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.weather {
	public class WeatherInfo : Propertied {

		/// <summary>
		/// Returns what DateTimeOrDefault yields for the key; no rounding happens here.
		/// </summary>
		public DateTime? EntryTimeToNearestHour() {
			return Properties.DateTimeOrDefault("EntryTimeToNearestHour");
		}

		public WeatherInfo EntryTimeToNearestHour(DateTime? entryTimeToNearestHour) {
			Properties.DateTime("EntryTimeToNearestHour",entryTimeToNearestHour);
			return this;
		}

		public long? IconCode() {
			return Properties.LongOrDefault("IconCode");
		}

		public WeatherInfo IconCode(long? iconCode) {
			Properties.Long("IconCode",iconCode);
			return this;
		}

		public long? TempC() {
			return Properties.LongOrDefault("TempC");
		}

		public WeatherInfo TempC(long? tempC) {
			Properties.Long("TempC",tempC);
			return this;
		}

		public long? TempF() {
			return Properties.LongOrDefault("TempF");
		}

		public WeatherInfo TempF(long? tempF) {
			Properties.Long("TempF",tempF);
			return this;
		}

		public WeatherInfo() : base("WeatherInfo") {}
		public WeatherInfo(PropertyCollection properties) : base(properties) { }

	}
}
