/*
 * Holds a list of HostServiceLog entries and a process-wide pending buffer for them. Pend adds a
 * log to the shared static list under a lock. Collect, under the same lock, moves everything
 * pending into a new HostServiceLogs and clears the buffer, so each pended log is handed out by
 * exactly one Collect.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hostservicelog
{
    /// <summary>
    /// Read-only list of HostServiceLogs
    /// </summary>
    public class HostServiceLogs : PropertiedCollection<HostServiceLog>
    {
        static List<HostServiceLog> _pending = new List<HostServiceLog>();

        public static void Pend(HostServiceLog hostServiceLog)
        {
            lock (_pending) _pending.Add(hostServiceLog);
        }

        public static bool Collect(out HostServiceLogs hostServiceLogs)
        {
            hostServiceLogs = null;

            lock (_pending)
            {
                // With nothing pending, the out value stays null and Collect returns false. For
                // example, after three Pend calls the first Collect returns true with three logs
                // and the next one returns false.
                if (_pending.Count > 0)
                {
                    hostServiceLogs = new HostServiceLogs();
                    foreach (var hostServiceLog in _pending) hostServiceLogs.Add(hostServiceLog);
                    _pending.Clear();
                }
            }

            return hostServiceLogs != null;
        }

        /// <summary>
        /// Local tags for the HostServiceLogs collection properties object.
        /// </summary>
        private static class Names
        {
            public const string HostServiceLogs = "HostServiceLogs";
        }

        public HostServiceLogs() : this(Names.HostServiceLogs)
        {
        }

        public HostServiceLogs(string name) :
            base(name, createHostServiceLog)
        {
        }

        public HostServiceLogs(PropertyCollection properties) :
            base(properties, createHostServiceLog)
        {
        }

        /// <summary>
        /// Factory passed to the base so each stored entry is wrapped as a HostServiceLog.
        /// </summary>
        private static HostServiceLog createHostServiceLog(PropertyCollection properties)
        {
            return new HostServiceLog(properties);
        }
    }
}
