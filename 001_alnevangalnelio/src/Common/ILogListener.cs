using System;

namespace alnevan.galnelio.common
{
	/// <summary>
	/// A listener interface for loggers.
	/// ILogListener is used to intercept log events that are provided by the ILogger
	/// interface from within the application.
	/// </summary>
	public interface ILogListener
	{
		/// <summary>
		/// Write the given log event data to the specified log name.
		/// </summary>
		/// <param name="logLevel">The log level of the log event.</param>
		/// <param name="time">The UTC date and time associated with the log event.</param>
		/// <param name="logName">The name of the log to receive the data.</param>
		/// <param name="message">The log message.</param>
		void Write(LogLevel logLevel, DateTime time, string logName, string message);
	}
}
