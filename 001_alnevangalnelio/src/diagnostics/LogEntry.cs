/*
 * Holds one log record (tag, message, delivery flag, time and level) in the property collection it
 * inherits from Propertied. Each value is read through a parameterless getter and written through
 * a same-named setter that returns the entry, so setters can be chained.
 */
using System;
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.common;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.diagnostics {
	[StringProperty("Tag")]
	[StringProperty("Message")]
	[BoolProperty("DeliveryRequired")]
	[DateTimeProperty("Time")]
	[Property<LogLevel>("Level")]
	[Bindable(true)]
	public partial class LogEntry : Propertied, IBuild {

		/// <summary>
		/// Has the delegate shape that LogEntryCollection passes to its base constructor as the
		/// factory for its items.
		/// </summary>
		public static LogEntry Create(PropertyCollection properties) => new(properties);
		public LogEntry()
			: base("LogEntry") { }

		public LogEntry(PropertyCollection properties)
			: base(properties) { }

		[Bindable(true)]
		public string Tag() => Properties.String(Names.Tag);
		public LogEntry Tag(string tag) {
			Properties.String(Names.Tag, tag);
			return this;
		}

		[Bindable(true)]
		public string Message() => Properties.String(Names.Message);
		public LogEntry Message(string message) {
			Properties.String(Names.Message, message);
			return this;
		}

		[Bindable(true)]
		public bool DeliveryRequired() => Properties.BoolOrDefault(Names.DeliveryRequired, false)!.Value;
		public LogEntry DeliveryRequired(bool deliveryRequired) {
			Properties.Bool(Names.DeliveryRequired, deliveryRequired);
			return this;
		}

		[Bindable(true)]
		public DateTime Time() => Properties.DateTimeOrDefault(Names.Time, default(DateTime))!.Value;
		public LogEntry Time(DateTime time) {
			Properties.DateTime(Names.Time, time);
			return this;
		}

		[Bindable(true)]
		public LogLevel Level() => Properties.EnumOrDefault(Names.Level, LogLevel.Debug);
		public LogEntry Level(LogLevel level) {
			Properties.Enum(Names.Level, level);
			return this;
		}

		protected override void onPropertiesSet() {
			base.onPropertiesSet();
		}
		/// <summary>
		/// Explicit IBuild member that does no work for this type.
		/// </summary>
		void IBuild.Prepare() { }
	}
}
