/*
 * Wraps a group-level app resource for the project tree and the inspector. The Name, Ref and Label
 * setters write straight into the wrapped resource and mark the change as dirty, and DisplayName
 * falls back to Ref when Name is empty. The constructor builds a Roles child node over the
 * resource's role list, with an "Add Role..." menu item. Initialization adds a Remove menu item
 * that defers to the parent node. The inspector gets a label editor in the general group, and
 * cloning wraps a new GroupApp built from the current resource.
 */
using alnevan.galnelio.group;
using alnevan.galnelio.app;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Converters;
using Gemini.Modules.Inspector;

using System.ComponentModel;
using System;
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Project.GroupApp.Group.GroupApp;

public class GroupAppViewModel : ResourceViewModel<galnelio.group.GroupApp>, ICloneableViewModel
{
    public override string Name
    {
        get => Resource.Name;
        set
        {
            if (this.Resource.Name != value)
            {
                // The name is checked before anything is written, so an invalid value throws and
                // leaves both Resource.Name and DisplayName as they were.
                if (!Shell.ApplicationService.IsValidName(value, new char[] { }))
                {
                    throw new Exception("Invalid Name");
                }

                this.Resource.Name = value;

                // DisplayName is set to the new name so the tree label follows a rename.
                this.DisplayName = value;
                this.DirtyNotifyOfPropertyChange("Name");
            }
        }
    }

    public override string DisplayName
    {
        get
        {
            // For example, with Name "" and Ref "abc" the node shows "abc". Once Name is
            // non-empty, the base display name is used again.
            if (string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Ref))
            {
                return Ref;
            }

            return base.DisplayName;
        }

        set => base.DisplayName = value;
    }
    public string Ref
    {
        get => Resource.Ref;
        set
        {
            if (Resource.Ref != value)
            {
                Resource.Ref = value;

                this.DirtyNotifyOfPropertyChange("Ref");
                // DisplayName depends on Ref while Name is empty, so it is re-raised here. Only
                // the Ref change itself is marked dirty.
                this.NotifyOfPropertyChange(() => DisplayName);
            }
        }
    }

    public override Uri IconSource => ImageSourceHelper.GetResource("GroupApp.png");

    public override bool CanOpen => false;

    [Browsable(false)]
    public string Label
    {
        get => Resource.Label;
        set
        {
            if (Resource.Label != value)
            {
                Resource.Label = value;
                this.DirtyNotifyOfPropertyChange("Label");
            }
        }
    }

    public CollectionViewModel<RoleViewModel> Roles { get; private set; }

    public GroupAppViewModel(galnelio.group.GroupApp app) : base(app)
    {
        // The collection is backed by Resource.Roles, and the lambda is how an AppRole becomes a
        // RoleViewModel for the tree.
        Roles = new ResourceCollectionViewModel<RoleViewModel, AppRole>(
            "Role.png",
            Resource.Roles,
            r => new RoleViewModel(r))
        { DisplayName = "Roles" };

        // The menu item sits on the Roles node rather than on the app node, and it calls AddRole.
        Roles.TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Label = "Add Role...",
            ExecuteAction = this.AddRole
        });

        this.Children.Add(Roles);
    }

    protected override void OnInitializeViewModel()
    {
        // The Remove item asks the parent whether this child may be removed, then takes it out of
        // the parent's Children. It is added before the base initialization runs.
        this.TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => this.ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () => this.ParentViewModel.Children.Remove(this)
        });

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// The label editor is bound to Label and offers App.LabelList. Its add action assigns the new
    /// label through the Label setter, so the change is marked dirty like a manual edit.
    /// </summary>
    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        => base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(
                GeneralCategory,
                g => g.WithEditor(
                    this,
                    a => a.Label,
                    new LabelEditorViewModel<IEnumerable<string>>(
                        App,
                        App,
                        () => App.LabelList,
                        () => App.AddLabel(l => Label = l, true),
                        new CultureLabelConverter())));

    void AddRole()
    {
        // Appends a role view model that wraps a new, empty AppRole.
        Roles.Children.Add(new RoleViewModel(new AppRole()));
    }

    #region ICloneableViewModel
    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
        // The parent argument is not used. The clone wraps a new GroupApp constructed from the
        // current Resource.
        return new GroupAppViewModel(new galnelio.group.GroupApp(this.Resource));
    }
    #endregion
}
