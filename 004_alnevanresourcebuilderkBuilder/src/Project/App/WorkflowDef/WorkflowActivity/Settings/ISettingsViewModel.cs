using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    /// <summary>
    /// The settings child of a workflow activity: it adds its editors to the activity's inspector.
    /// </summary>
    public interface ISettingsViewModel : IViewModel
    {
        void AddPropertyEditors(InspectableObjectBuilder builder);
    }
}
