/*
 * Holds one app setting as name, value and label, as returned by kpiAppClient.Settings.
 */
namespace alnevan.galnelio.kpi.domain.apps.settings
{
    public class SettingInfo
    {
        public string? name { get; set; }

        public string? value { get; set; }

        public string? label { get; set; }
    }
}
