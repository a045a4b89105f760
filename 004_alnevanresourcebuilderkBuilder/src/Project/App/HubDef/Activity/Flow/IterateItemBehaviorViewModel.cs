/*
 * Edits an IterateItemBehavior, whose values are read and written through accessor methods
 * (DefaultStep(), Event(), Directives()) instead of properties. Each setter compares first, so
 * only real changes mark the project dirty. The constructor adds a Remove item and a Directives
 * collection node over the resource's directive list, built by DirectiveViewModel.OnNewDirective.
 * Adding a directive asks the user to pick one of the directive view model types registered with
 * ResourceRegistry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Action = alnevan.galnelio.ui.action.Action;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.galnelio.hub.definition.activity.flow;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow;

public class IterateItemBehaviorViewModel : ResourceViewModel<IterateItemBehavior>
{
    /* Name */

    [Browsable(false)]
    public override string Name
    {
        get { return null; }
        set {  }
    }

    [Browsable(false)]
    [DisplayName("Default Step")]
    public string DefaultStep 
    {
        // The getter and setter go through the resource's DefaultStep accessor pair. The property
        // is hidden from the browsable grid but is still edited through the combo box added in
        // CreateInspectableObjectBuilder.
        get { return Resource.DefaultStep(); }
        set
        {
            if (Resource.DefaultStep() == value) return;
            Resource.DefaultStep(value);
            DirtyNotifyOfPropertyChange(nameof(DefaultStep));
        }
    }

    public string Event
    {
        get { return Resource.Event(); }
        set
        {
            // Follows the same compare, write and mark-dirty pattern as DefaultStep, using the
            // Event accessor pair.
            if (Resource.Event() == value) return;
            Resource.Event(value);
            DirtyNotifyOfPropertyChange(nameof(Event));
        }
    }

    public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> Directives { get; private set; }

    public override bool CanOpen { get { return false; }}

    public IterateItemBehaviorViewModel(IterateItemBehavior iterateItemBehavior)
        : base(iterateItemBehavior)
    {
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

        // With IsSortedCollection set to false, the directives are not sorted by the collection
        // node. New directives are appended to the end of Children.
        Directives = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>("Directive.png", Resource.Directives(), o => DirectiveViewModel.OnNewDirective(o))
        {
            DisplayName = "Directives",
            IsSortedCollection = false
        };

        Directives.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Directive...", ExecuteAction = AddDirective });
        Children.Add(Directives);
    }

    protected override void OnInitializedViewModel()
    {
        base.OnInitializedViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        // The step choices come from the enclosing HubDefViewModel. Its StepList is read through a
        // lambda each time the combo box needs it, and IncludeEmpty adds a blank choice so
        // DefaultStep can be cleared.
        var hubDef = GetAncestorViewModel<HubDefViewModel>();

        return base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.DefaultStep, new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.StepList, null).IncludeEmpty())
            );
    }

    private void AddDirective()
    {
        // Lists every registered directive view model type, ordered and displayed by DisplayName,
        // for example "Assign" before "Branch".
        var ps = new PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.GetTypes().OrderBy(vmi => vmi.DisplayName)) { DisplayMemberPath = nameof(IViewModelInfo.DisplayName) };
        // The return value of ShowInput is not used. The outcome is read from ps.Accepted and
        // ps.SelectedItem afterwards.
        Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, ps);
        if (ps.Accepted)
        {
            // The chosen type's Create is called with null, and the view model it returns is
            // appended to Directives.Children.
            var directive = ps.SelectedItem.Create(null);
            Directives.Children.Add(directive);
        }
    }
}
