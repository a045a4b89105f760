/*
 * Script commands numbered 0 to 4: running a script, setting debug mode, and managing breakpoints.
 */
namespace alnevan.galnelio.script
{
    public enum ScriptCommand
    {
        ExecuteScript, 
        SetDebugMode, 
        AddBreakPoint, 
        RemoveBreakPoint,
        ClearBreakPoints
    }
}
