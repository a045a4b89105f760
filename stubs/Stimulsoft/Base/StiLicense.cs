// Stand-in for Stimulsoft Reports.WPF (StiLicense): only the members this project calls. It checks no key and unlocks nothing.
namespace Stimulsoft.Base
{
    public static class StiLicense
    {
        /// <summary>The key last handed in, kept as given.</summary>
        public static string Key { get; private set; }

        public static void LoadFromString(string key)
        {
            Key = key;
        }
    }
}
