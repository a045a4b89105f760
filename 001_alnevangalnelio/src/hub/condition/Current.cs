/*
 * A property object of two boolean switches, Date and DateTime, each defaulting to false when
 * unset. The date overloads of DataConditionBuilder pass it alongside a DateOffset.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
	[Bindable(true)]
	public class Current : Propertied {
		public Current() : base("Current") { }
		public Current(PropertyCollection properties) : base(properties) { }

		[Bindable(true)]
		public bool Date() {
			return Properties.BoolOrDefault(Names.Date, false).Value;
		}

		public Current Date(bool date) {
			Properties.Bool(Names.Date, date);
			return this;
		}

		[Bindable(true)]
		public bool DateTime() {
			// The two switches are stored independently, so both can be true at once.
			return Properties.BoolOrDefault(Names.DateTime, false).Value;
		}

		public Current DateTime(bool dateTime) {
			Properties.Bool(Names.DateTime, dateTime);
			return this;
		}

		private static class Names {
			public const string Current = "Current";
			public const string Date = "Date";
			public const string DateTime = "DateTime";
		}
	}
}
