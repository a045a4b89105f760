/*
 * Holds one app entry as listed for a project: its name, label and an enabled flag.
 */
namespace alnevan.galnelio.kpi.domain.apps
{
    public class AppInfo
    {
        public string? name { get; set; }

        public string? label { get; set; }

        public bool enabled { get; set; }
    }

}
