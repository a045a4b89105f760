/*
 * Represents a validation problem as an error list entry, numbered from a counter shared by all
 * instances and tied to a tree item and optionally a property name. Clicking the entry selects the
 * item in the tree. If a property name is set, it then waits for the dispatcher to go idle and
 * searches the inspector panel for that property's editor to focus it.
 */
namespace alnevan.resourcebuilder.kBuilder.Services.Error;

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.ErrorList;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using Project.App;
using Core;

public sealed partial class ValidationError : ErrorListItem
{
    private AppViewModel _app;

    public static int GlobalNumber { get; private set; }
    public AppViewModel App => this._app;
    public string PropertyName { get; private set; }
    public TreeItemViewModel Item { get; private set; }

    /// <summary>
    /// The app itself serves as the tree item, through a cast.
    /// </summary>
    public ValidationError(AppViewModel app, ErrorListItemType itemType, string description, string propertyName = null)
        : this(app, (TreeItemViewModel)app, itemType, description, propertyName) { }

    public ValidationError(AppViewModel app, TreeItemViewModel item, ErrorListItemType itemType, string description, string propertyName = null)
        : base(itemType, ++GlobalNumber, description, app.Name)
    {
        this._app = app;
        this.Item = item;
        this.PropertyName = propertyName;
        this.OnClick = this.OnClicked;
    }

    public static void ResetGlobalNumber(int value = 0) => GlobalNumber = value;

    private void OnClicked()
    {
        // Clicks on items whose view model is not initialized are ignored.
        if (!this.Item.IsViewModelInitialized)
            return;

        this.Item.TreeIsSelected = true;
        if (this.PropertyName != null)
        {
            // Queued at SystemIdle, so this runs only after higher-priority dispatcher work has
            // been processed.
            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                var inspectorTool = IoC.Get<IInspectorTool>();

                var inspectorPanel = (ItemsControl)inspectorTool.FindChild("Inspectors");
                var firstInspector = FindInspector(inspectorPanel, inspectorPanel.Items.Cast<IInspector>());
                // Focus moves only when a matching editor is found.
                firstInspector?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }, DispatcherPriority.SystemIdle);
        }
    }

    /// <summary>
    /// A depth-first search that descends into collapsible groups through each group's own
    /// "Inspectors" child; the first match wins, otherwise null.
    /// </summary>
    private FrameworkElement FindInspector(ItemsControl itemsControl, IEnumerable<IInspector> inspectors)
    {
        foreach (var inspector in inspectors)
        {
            if (inspector is CollapsibleGroupViewModel group)
            {
                var innerItems = (ItemsControl)itemsControl.ItemContainerGenerator.ContainerFromItem(group).FindChild("Inspectors");
                var match = this.FindInspector(innerItems, group.Children);
                if (match != null)
                    return match;
            }
            else if (inspector is IEditor editor && editor.BoundPropertyDescriptor?.PropertyDescriptor?.Name == this.PropertyName)
                return itemsControl.ItemContainerGenerator.ContainerFromItem(editor) as FrameworkElement;
        }

        return null;
    }
}
