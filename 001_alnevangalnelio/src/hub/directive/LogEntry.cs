/*
 * Wraps a PropertyCollection as a log directive entry. It exposes fluent getter and setter pairs
 * for a refresh flag, a name, a new flag and nested log info, and each pair reads and writes one
 * fixed property key.
 */
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class LogEntry : EntryOf<LogEntry>
    {
        /// <summary>
        /// Both flags read as false when the key was never stored, so a fresh entry requests no
        /// view refresh and is not marked new.
        /// </summary>
        public bool RefreshLogViews() => Properties.BoolOrDefault("RefreshLogViews") ?? false;
        public LogEntry RefreshLogViews(bool refresh)
        {
            Properties.Bool("RefreshLogViews", refresh);
            return this;
        }

        public string Name() => Properties.String("Name");
        public LogEntry Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public bool IsNew() => Properties.BoolOrDefault("IsNew") ?? false;
        public LogEntry IsNew(bool isNew)
        {
            Properties.Bool("IsNew", isNew);
            return this;
        }

        /// <summary>
        /// Builds a fresh LogInfo wrapper on every call instead of caching one; the setter stores
        /// logInfo.Properties under the same "LogInfo" key.
        /// </summary>
        public alnevan.galnelio.hub.LogInfo LogInfo() => new alnevan.galnelio.hub.LogInfo(Properties.Properties("LogInfo"));
        public LogEntry LogInfo(alnevan.galnelio.hub.LogInfo logInfo)
        {
            Properties.Properties("LogInfo", logInfo.Properties);
            return this;
        }

        public LogEntry() : base("LogEntry") { }
        public LogEntry(PropertyCollection properties) : base(properties) { }
    }
}
