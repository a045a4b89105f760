/*
 * Holds the app host version-check data that AppHostLoader reads from and writes to XML.
 */
namespace alnevan.galnelio.apphost
{
    public class AppHost
    {
        public bool IsCurrentVersion { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string PlatformVersion { get; set; }
        public string Version { get; set; }
    }
}
