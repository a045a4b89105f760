namespace alnevan.resourcebuilder.kBuilder.Project.App.Report;

/// <summary>
/// Interaction logic for FilterPromptView.xaml
/// </summary>
public partial class FilterPromptView
{
    /// <summary>
    /// Builds the window declared in FilterPromptView.xaml; its view model is bound by
    /// Caliburn.Micro.
    /// </summary>
    public FilterPromptView()
    {
        InitializeComponent();
    }
}
