/*
 * XML names for compiled scripts: the singular and plural element names, plus each script's name,
 * body, debug flag and timeout.
 */
namespace alnevan.galnelio.script.loader
{
    public static class CompiledScriptXml
    {
        public const string CompiledScript = "CompiledScript";
        public const string CompiledScripts = "CompiledScripts";
        public const string Name = "Name";
        public const string Body = "Body";
        public const string Debug = "Debug";
        public const string Timeout = "Timeout";
    }
}
