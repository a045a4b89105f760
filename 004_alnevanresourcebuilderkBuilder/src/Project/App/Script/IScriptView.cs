namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    /// <summary>
    /// A view that shows a script; its view model reads and writes the body through the editor.
    /// </summary>
    public interface IScriptView
    {
        ScriptEditor ScriptEditor { get; }
    }
}
