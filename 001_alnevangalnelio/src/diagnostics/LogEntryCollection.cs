/*
 * Collection of LogEntry items named "LogEntries", handing LogEntry.Create to its base as the
 * factory for each item.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.diagnostics {
	public class LogEntryCollection : PropertiedCollection<LogEntry> {
		public static class Names {
			public const string LogEntries = "LogEntries";
		}

		public LogEntryCollection()
		: base(Names.LogEntries, LogEntry.Create) { }

		public LogEntryCollection(PropertyCollection properties)
		: base(properties, LogEntry.Create) { }
	}
}
