/*
 * XML names for script settings, including method redirects, each given by a From name and a To
 * name, plus Parameters.
 */
namespace alnevan.galnelio.script.loader
{
    public static class ScriptSettingsXml
    {
        public const string ScriptSettings = "ScriptSettings";
        public const string Script = "Script";
        public const string MethodRedirect = "MethodRedirect";
        public const string MethodRedirects = "MethodRedirects";
        public const string From = "From";
        public const string To = "To";
        public const string Parameters = "Parameters";
    }
}
