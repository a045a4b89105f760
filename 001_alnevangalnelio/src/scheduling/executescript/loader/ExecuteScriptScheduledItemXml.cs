/*
 * XML names for execute-script items: the singular and plural element names, plus the script name
 * and parameters.
 */
namespace alnevan.galnelio.scheduling.executescript.loader
{
    public static class ExecuteScriptScheduledItemXml
    {
        public const string ExecuteScript = "ExecuteScript";
        public const string ExecuteScripts = "ExecuteScripts";
        public const string ScriptName = "ScriptName";
        public const string Parameters = "Parameters";
    }
}
