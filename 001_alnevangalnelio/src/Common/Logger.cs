/*
 * Sends log messages to a process-wide listener list held in a static property. Instances keep a
 * fixed name and call the same private write routine as the static overloads, which take the name
 * on each call instead. Listeners must be registered through AddLogListener before messages are
 * written. With no listener registered, a message is still formatted and then dropped.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.common
{
    public class Logger : ILogger
    {
        private Logger(string name)
        {
            Name = name;
        }

        public static ILogger Create(string name)
        {
            return new Logger(name);
        }

        /// <summary>
        /// Runs once before the class is first used, so Listeners is already set when write or
        /// AddLogListener first reach it.
        /// </summary>
        static Logger()
        {
            Listeners = new List<ILogListener>();
        }

        public string Name { get; protected set; }

        private static List<ILogListener> Listeners { get; set; }

        public void Debug(string message, params object[] formatParameters)
        {
            write(LogLevel.Debug, message, Name, formatParameters);
        }

        public static void Debug(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Debug, message, name, formatParameters);
        }

        public void Warning(string message, params object[] formatParameters)
        {
            write(LogLevel.Warning, message, Name, formatParameters);
        }

        public static void Warning(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Warning, message, name, formatParameters);
        }

        public void Error(string message, params object[] formatParameters)
        {
            write(LogLevel.Error, message, Name, formatParameters);
        }

        public static void Error(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Error, message, name, formatParameters);
        }

        public void Information(string message, params object[] formatParameters)
        {
            write(LogLevel.Information, message, Name, formatParameters);
        }

        public static void Information(string name, string message, params object[] formatParameters)
        {
            write(LogLevel.Information, message, name, formatParameters);
        }

        /// <summary>
        /// Formats only when arguments are given: Debug("{0} of {1}", 3, 5) gives "3 of 5", while a
        /// message containing braces but no arguments passes through unchanged instead of throwing
        /// a FormatException. DateTime.UtcNow is read inside the loop, so each listener gets its
        /// own timestamp.
        /// </summary>
        private static void write(LogLevel logLevel, string message, string name, object[] formatParameters)
        {
            if ((formatParameters != null) && (formatParameters.Length > 0))
            {
                message = string.Format(message, formatParameters);
            }
            // Looping over a copy means a listener that adds or removes listeners inside Write
            // does not break this loop; the change applies from the next message.
            foreach (ILogListener item in Listeners.ToArray())
            {
                item.Write(logLevel, DateTime.UtcNow, name, message);
            }
        }

        public static void AddLogListener(ILogListener logListener)
        {
            Listeners.Add(logListener);
        }

        public static void RemoveLogListener(ILogListener logListener)
        {
            Listeners.Remove(logListener);
        }
    }
}
