/*
 * Serves as the abstract base for flow item nodes. It hides Name and wires up Move Up, Move Down
 * and Remove menu items. Moves are not handled by the item itself: each one looks up an ancestor
 * view model that implements ICanMoveChild<ItemViewModel>, passing Int32.MaxValue to the lookup,
 * and hands the request to it. OnNewItem leaves the choice of the concrete view model type for an
 * Item to ResourceRegistry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.hub.definition.activity.flow;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Action = alnevan.galnelio.ui.action.Action;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow;

public abstract class ItemViewModel : ResourceViewModel<Item>
{
    [Browsable(false)]
    public override string Name
    {
        // Items carry no name in this view model: the getter returns null and assignments are
        // ignored. The property is also hidden from the inspector.
        get { return null; }
        set {  }
    }

    public override Uri IconSource => ImageSourceHelper.GetResource("Item.png");

    public override bool CanOpen { get { return false; }}

    public ItemViewModel(Item item)
        : base(item)
    {
        /* TreeMenuItems */

        TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Up", ExecuteAction = MoveUp, CanExecuteAction = CanMoveUp });
        TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Down", ExecuteAction = MoveDown, CanExecuteAction = CanMoveDown });

        TreeMenuItems.Add(new TreeItemMenuViewModel()
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => 
            {
                // Removal follows the same pattern as other nodes: the parent decides through
                // CanRemoveChild, and the item is then taken out of the parent's Children.
                return ParentViewModel.CanRemoveChild(this);
            },
            ExecuteAction = () =>
            {
                ParentViewModel.Children.Remove(this);
            }
        });
    }

    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    private bool CanMoveDown()
    {
        // When no such ancestor exists, cmc is null and the ?? false makes the command report that
        // it cannot run.
        var cmc = this.GetAncestorViewModel<ICanMoveChild<ItemViewModel>>(Int32.MaxValue);
        return cmc?.CanMoveDown(this) ?? false;
    }

    private bool CanMoveUp()
    {
        var cmc = this.GetAncestorViewModel<ICanMoveChild<ItemViewModel>>(Int32.MaxValue);
        // Uses the same ancestor lookup as CanMoveDown, returning false when no ancestor is found.
        return cmc?.CanMoveUp(this) ?? false;
    }

    private void MoveUp()
    {
        var cmc = this.GetAncestorViewModel<ICanMoveChild<ItemViewModel>>(Int32.MaxValue);
        // The null-conditional call makes Move Up do nothing when no ancestor handles moves.
        cmc?.MoveUp(this);
    }

    private void MoveDown()
    {
        var cmc = this.GetAncestorViewModel<ICanMoveChild<ItemViewModel>>(Int32.MaxValue);
        // The null-conditional call makes Move Down do nothing when no ancestor handles moves.
        cmc?.MoveDown(this);
    }

    public static ItemViewModel OnNewItem(Item item = null)
    {
        // ResourceRegistry.Create receives the item as given, including the default null.
        return ResourceRegistry<ItemViewModel, Item>.Create(item);
    }
}
