/*
 * Holds one list of an app, as returned by kpiAppClient.Lists, with a numeric id beside its name
 * and label.
 */
namespace alnevan.galnelio.kpi.domain.apps
{
    public class AppList
    {
        public string? name { get; set; }

        public long id { get; set; }

        public string? label { get; set; }
    }
}
