/*
 * Provides the actions for a selected data sheet control. It finds the data sheet settings through
 * the ancestor ViewViewModel's selected control, and gets null when those settings are of another
 * type. It can switch that view's active view model to the settings' view panel or edit panel.
 * Each Can property reports whether its panel exists. Each Show method relies on that check having
 * passed: it activates the panel, marks it selected and clears the action bar's current actions.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Actions;

public class DataSheetActionsViewModel : ViewModel
{
    [ReadOnly(true)]
    public override string Name
    {
        get => "DataSheet Actions";
        set { }
    }

    public DataSheetSettingsViewModel? DataSheetSettings
        => GetAncestorViewModel<ViewViewModel>().SelectedControl.Settings as DataSheetSettingsViewModel;

    public bool CanShowViewPanel => DataSheetSettings?.ViewPanel != null;
    public bool CanShowEditPanel => DataSheetSettings?.EditPanel != null;

    public void ShowViewPanel()
    {
        var viewViewModel = GetAncestorViewModel<ViewViewModel>();
        viewViewModel.ActiveViewModel = DataSheetSettings!.ViewPanel;
        DataSheetSettings!.ViewPanel.ControlIsSelected = true;
        viewViewModel.ActionBar.CurrentActions = null;
    }

    public void ShowEditPanel()
    {
        var viewViewModel = GetAncestorViewModel<ViewViewModel>();
        viewViewModel.ActiveViewModel = DataSheetSettings!.EditPanel;
        DataSheetSettings!.EditPanel.ControlIsSelected = true;
        viewViewModel.ActionBar.CurrentActions = null;
    }
}
