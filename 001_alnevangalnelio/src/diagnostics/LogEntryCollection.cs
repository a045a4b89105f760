using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.diagnostics {
	public class LogEntryCollection : PropertiedCollection<LogEntry> {
		public static class Names {
			public const string LogEntries = "LogEntries";
		}

		public LogEntryCollection()
		: base(Names.LogEntries, LogEntry.Create) { }

		/// <summary>
		/// The properties argument is not passed to the base constructor.
		/// </summary>
		public LogEntryCollection(PropertyCollection properties)
		: base(Names.LogEntries, LogEntry.Create) { }
	}
}
