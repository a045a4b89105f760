/*
 * Wraps one view model, adds it as a child and exposes an Inspector that shows it. The inspected
 * object is built from the wrapped view model in OnInitializedViewModel after base initialization,
 * so Inspector shows nothing until then.
 */
using Gemini.Modules.Inspector.ViewModels;
using alnevan.resourcebuilder.kBuilder.Core;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node.Properties
{
    public sealed class PropertiesViewModel<T> : ViewModel
        where T : ViewModel
    {
        public T ViewModel { get; private set; }
        public override string Name { get => "Properties"; set { } }

        public InspectorViewModel Inspector { get; } = new InspectorViewModel();

        public PropertiesViewModel(T viewModel)
        {
            ViewModel = viewModel;
            Children.Add(viewModel);
        }
        protected override void OnInitializedViewModel()
        {
            base.OnInitializedViewModel();
            Inspector.SelectedObject = ViewModel.ToInspectableObject();
        }
    }
}
