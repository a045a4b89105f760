/*
 * Holds one timing or count record: a duration, a count and a definition string, each nullable so
 * that an entry carries only what its event supplies.
 */
namespace alnevan.galnelio.diagnostics
{
    public class ServerDiagnosticsEntry
    {
        public ServerDiagnosticsEntry()
        {
        }

        public ServerDiagnosticsEntry(int? duration = null, int? count = null, string definition = null)
        {
            Duration = duration;
            Count = count;
            Definition = definition;
        }

        public int? Duration = null;
        public int? Count = null;
        public string Definition = null;
    }
}
