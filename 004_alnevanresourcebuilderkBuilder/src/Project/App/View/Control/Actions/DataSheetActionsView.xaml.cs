using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Actions;

/// <summary>
/// Interaction logic for DataSheetActionsView.xaml
/// </summary>
public partial class DataSheetActionsView : UserControl
{
    /// <summary>
    /// Buttons are bound by name to the methods of the same name in the view model.
    /// </summary>
    public DataSheetActionsView()
    {
        InitializeComponent();
    }
}
