/*
 * Lists the keys in the executing assembly's compiled WPF resource blob, named after the assembly
 * with ".g.resources". The list is read once and cached in a static field for later calls.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class ResourceHelper
    {
        private static string[] _resourceNames = null;

        public static string[] GetResourceNames()
        {
            // After the first successful call, later calls return the same cached array.
            if (_resourceNames == null)
            {
                var assy = Assembly.GetExecutingAssembly();

                var resourceName = assy.GetName().Name + ".g.resources";

                // If the assembly has no such resource the stream is null, and ResourceReader
                // throws on a null stream.
                using (var stream = assy.GetManifestResourceStream(resourceName))
                using (var reader = new ResourceReader(stream))
                {
                    _resourceNames = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
                }
            }

            return _resourceNames;
        }
    }
}
