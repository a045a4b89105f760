/*
 * Attribute names for an item that runs a script: the script name and its parameters.
 */
namespace alnevan.galnelio.scheduling.executescript
{
    public static class ExecuteScriptEntityAttribute
    {
        public const string ScriptName = "ScriptName";
        public const string Parameters = "Parameters";
    }
}
