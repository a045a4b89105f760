// Stand-in for Stimulsoft Reports.WPF (StiFontCollection): only the members this project calls.
using System.Collections.Generic;

namespace Stimulsoft.Base
{
    /// <summary>
    /// The fonts that reports may use beside the installed ones, by name.
    /// </summary>
    public static class StiFontCollection
    {
        public static Dictionary<string, (byte[] Data, string Extension, string Alias)> ResourceFonts { get; } = new Dictionary<string, (byte[], string, string)>();

        public static void AddResourceFont(string name, byte[] data, string extension, string alias)
        {
            ResourceFonts[name] = (data, extension, alias);
        }
    }
}
