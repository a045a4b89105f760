/*
 * XML names for script definitions: Script and Scripts, the body, the timeout, and the Imports and
 * Import pair.
 */
namespace alnevan.galnelio.script.loader
{
    public static class ScriptXml
    {
        public const string Script = "Script";
        public const string Scripts = "Scripts";
        public const string Body = "Body";
        public const string Timeout = "Timeout";
        public const string Imports = "Imports";
        public const string Import = "Import";
    }
}
