/*
 * Reads files embedded in this assembly under the namespace of Resources, a dot and the file name.
 * Each property opens and reads the stream again on every access, so a caller that needs a value
 * often should keep it.
 */
using System.IO;

namespace alnevan.reporting.Properties
{
    /// <summary>
    /// The files the report generator embeds (Properties/Resources), read from the assembly's manifest.
    /// </summary>
    public static class Resources
    {
        public static string AlnevanStyles_xml
        {
            get
            {
                using (var reader = new StreamReader(open("AlnevanStyles.xml")))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static byte[] alnevan_snowflake_logo => read("alnevan_snowflake_logo.png");

        public static byte[] alnevan_small_icon => read("alnevan_small_icon.png");

        public static byte[] report_header_footer_band => read("report_header_footer_band.png");

        private static Stream open(string name)
        {
            // For a name that is not embedded this returns null. StreamReader then throws
            // ArgumentNullException, and read throws NullReferenceException at CopyTo.
            return typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + name);
        }

        private static byte[] read(string name)
        {
            using (var stream = open(name))
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
