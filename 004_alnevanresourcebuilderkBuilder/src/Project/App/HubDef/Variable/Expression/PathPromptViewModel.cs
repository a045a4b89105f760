/*
 * Dialog model in which the user builds a path with a PathEditorViewModel and gets it back as
 * Input when OK is pressed.
 */
using alnevan.galnelio.hub.definition.variable;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable.Expression
{
	public class PathPromptViewModel : PromptViewModel
	{
		#region Fields
		private ViewModel _parentViewModel;

		private PathEditorViewModel _pathEditor;
		#endregion

		#region Properties
		public PathEditorViewModel PathEditor
		{
			get { return _pathEditor; }
			set
			{
				if (_pathEditor != value)
				{
					_pathEditor = value;
					NotifyOfPropertyChange("PathEditor");
				}
			}
		}
		#endregion

		#region Constructors
		public PathPromptViewModel(ViewModel parent)
		{
			_parentViewModel = parent;
			// The editor takes its context from ancestors of parent: the AppViewModel, plus the
			// entity definitions for parent if there is a HubDefViewModel ancestor, else null. The
			// editor is bound to this prompt's Input property.
			PathEditor = new PathEditorViewModel(
						parent.GetAncestorViewModel<AppViewModel>(),
						parent.GetAncestorViewModel<HubDefViewModel>()?.GetEntityDefs(parent),
						null, null, null, null)
			{
				BoundPropertyDescriptor = Gemini.Modules.Inspector.BoundPropertyDescriptor.FromProperty(this, "Input")
			};
		}
		#endregion

		#region Public Methods
		public override void OK()
        {
			// Input is copied from the editor before Accepted is set, so a caller that checks
			// Accepted reads the final path.
			Input = PathEditor.Value;
			Accepted = true;

			// Close dialog and output boolean flag indicating successful result
			TryClose(true);
		}
        #endregion
    }
}
