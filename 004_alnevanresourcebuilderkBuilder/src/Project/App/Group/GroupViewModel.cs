/*
 * Wraps a Group resource as an editable tree node. Its property setters write straight through to
 * the resource and mark the project dirty through DirtyNotifyOfPropertyChange. The constructor
 * builds three child collection nodes over the resource's EntityActions, EntityActionLists and
 * Apps lists. Each collection node carries an "Add..." menu item that prompts for a name through
 * the shell and, when one is given, appends a view model wrapping a newly created resource.
 * OnInitializeViewModel adds a Remove item that defers to the parent node, and
 * CreateInspectableObjectBuilder adds label editors for Label and Description to the inspector's
 * general category.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.group;
using alnevan.galnelio.appresource;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Action = alnevan.galnelio.ui.action.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.GroupApp.Group.GroupApp;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Net.Http.Headers;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using System.Windows.Threading;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow;
using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Group;

public class GroupViewModel : InheritedViewModel<alnevan.galnelio.group.Group>
{
    public override string Name
    {
        get { return Resource.Name; }
        // The equality check comes first, so assigning the current name neither validates nor
        // marks the project dirty. An invalid name throws before anything is written, which keeps
        // Resource.Name and DisplayName in step.
        set
        {
            if (Resource.Name == value) return;
            if (!Shell.ApplicationService.IsValidName(value))
                throw new Exception("Invalid Name");
            Resource.Name = value;
            // DisplayName is updated together with the resource so the tree shows the new name
            // straight away.
            DisplayName = value;
            DirtyNotifyOfPropertyChange(nameof(Name));
        }
    }

    public override Uri IconSource
    {
        get 
        { 
            var icon = IsLocal ? @"Group.png" : @"Group.png";
            return ImageSourceHelper.GetResource(icon);
        }
    }

    public override bool CanOpen { get { return false; }}

    /// <summary>
    /// When the group has no name but does have a Ref, the Ref is shown instead. For example, Name
    /// "" and Ref "Shared" display "Shared"; otherwise the base display name is used.
    /// </summary>
    public override string DisplayName
    {
        get 
        {
            if (string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Ref))
                return Ref;
            return base.DisplayName; 
        }

        set
        {
            base.DisplayName = value;
        }
    }

    /* Label */

    [Browsable(false)]
    public string Label
    {
        get { return Resource.Label; }
        set
        {
            if (Resource.Label == value) return;
            Resource.Label = value;
            DirtyNotifyOfPropertyChange(nameof(Label));
        }
    }

    /* Description */

    [Browsable(false)]
    public string Description
    {
        get { return Resource.Description; }
        set
        {
            if (Resource.Description == value) return;
            Resource.Description = value;
            DirtyNotifyOfPropertyChange(nameof(Description));
        }
    }

    /* Ref */

    public string Ref
    {
        get { return Resource.Ref; }
        set
        {
            if (Resource.Ref == value) return;
            Resource.Ref = value;
            DirtyNotifyOfPropertyChange(nameof(Ref));
            // DisplayName falls back to Ref when Name is empty, so a Ref change must also raise
            // DisplayName or the tree would keep showing the old text.
            NotifyOfPropertyChange(nameof(DisplayName));
        }
    }

    /* EntityActionLists */

    public CollectionViewModel<EntityActionListViewModel> EntityActionLists { get; private set; }

    /* EntityActions */

    public CollectionViewModel<EntityActionViewModel> EntityActions { get; private set; }

    /* GroupApps */

    public CollectionViewModel<GroupAppViewModel> GroupApps {  get; private set; }

    /// <summary>
    /// Each collection node wraps the resource's own list and gets a factory lambda that turns each
    /// element into its view model. The three nodes are added to Children in this order: entity
    /// actions, entity action lists, group applications.
    /// </summary>
    public GroupViewModel(alnevan.galnelio.group.Group group)
        : base(group)
    {
        /* EntityActions */

        EntityActions = new ResourceCollectionViewModel<EntityActionViewModel, alnevan.galnelio.ui.EntityAction>("EntityAction.png", Resource.EntityActions, a => new EntityActionViewModel(a))
        {
            DisplayName = "Entity Actions"
        };

        // The menu item belongs to the collection node, but it runs AddEntityAction on this group,
        // which fills EntityActions.Children.
        EntityActions.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Entity Action...", ExecuteAction = AddEntityAction });
        Children.Add(EntityActions);

        /* EntityActionLists */

        EntityActionLists = new ResourceCollectionViewModel<EntityActionListViewModel, alnevan.galnelio.ui.EntityActionList>("EntityActionList.png", Resource.EntityActionLists, el => new EntityActionListViewModel(el)) 
        { 
            DisplayName = "Entity Action Lists" 
        };
        
        // This menu item runs AddEntityActionList on this group, which appends to
        // EntityActionLists.Children.
        EntityActionLists.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Entity Action List...", ExecuteAction = AddEntityActionList });
        Children.Add(EntityActionLists);

        /* Group Applications */

        GroupApps = new ResourceCollectionViewModel<GroupAppViewModel, alnevan.galnelio.group.GroupApp>("GroupApp.png", Resource.Apps, g => new GroupAppViewModel(g))
        {
            DisplayName = "Group Applications"
        };
        // This menu item runs AddGroupApp on this group, which appends to GroupApps.Children.
        GroupApps.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Group Application...", ExecuteAction = AddGroupApp });
        Children.Add(GroupApps);
    }

    protected override void OnInitializeViewModel()
    {
        // Remove is enabled only when the parent's CanRemoveChild accepts this node. Running it
        // removes the node from the parent's Children. The item is added before base
        // initialization runs.
        TreeMenuItems.Add(new TreeItemMenuViewModel()
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => 
            {
                return ParentViewModel.CanRemoveChild(this);
            },
            ExecuteAction = () =>
            {
                ParentViewModel.Children.Remove(this);
            }
        });

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// Both editors offer App.LabelList as choices and convert values with CultureLabelConverter.
    /// Their add callback calls App.AddLabel and assigns the new label to Label or Description, so
    /// the setters above mark the project dirty.
    /// </summary>
    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, e => e.Label, 
                    new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l), new CultureLabelConverter()))
                .WithEditor(this, e => e.Description,
                    new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Description = l), new CultureLabelConverter()))
            );
    }

    /// <summary>
    /// The input dialog validates entries with IsValidName. An empty or null result, such as a
    /// cancelled dialog, adds nothing. Otherwise the new EntityAction has only its Name set.
    /// </summary>
    private void AddEntityAction()
    {
        string name = Shell.ShowInput("New Entity Action", "Enter a name for the entity action:", "The name of the entity action is invalid.",
            n => Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name))
            EntityActions.Children.Add(new EntityActionViewModel(new alnevan.galnelio.ui.EntityAction() { Name = name}));
    }

    /// <summary>
    /// Follows the same prompt, validate and append pattern as AddEntityAction, for an
    /// EntityActionList.
    /// </summary>
    private void AddEntityActionList()
    {
        string name = Shell.ShowInput("New Entity Action List", "Enter a name for the entity action list:", "The name of the entity action list is invalid.",
            n => Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name))
            EntityActionLists.Children.Add(new EntityActionListViewModel(new alnevan.galnelio.ui.EntityActionList() { Name = name }));
    }

    /// <summary>
    /// Follows the same pattern for a GroupApp, appending to the collection built over
    /// Resource.Apps.
    /// </summary>
    private void AddGroupApp()
    {
        string name = Shell.ShowInput("New Group Application", "Enter a name for the group application:", "The name of the group application is invalid.",
            n => Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name))
            GroupApps.Children.Add(new GroupAppViewModel(new alnevan.galnelio.group.GroupApp() { Name = name}));
    }
}
