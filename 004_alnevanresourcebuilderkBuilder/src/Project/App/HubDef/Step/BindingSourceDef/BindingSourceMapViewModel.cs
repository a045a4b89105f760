/*
 * Wraps a single binding source map resource. The map has no name: Name always returns null and
 * discards anything written to it. Its only child collection holds the map's assignments.
 * Assignments already stored in the resource are turned into view models through the resource
 * registry, and new ones are created from a type the user picks in a prompt. A Remove menu entry
 * and Clone follow the same pattern as the binding source definition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.bindingsource;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.assignment;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.BindingSourceDef {
  public class BindingSourceMapViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.bindingsource.BindingSourceMap>, ICloneableViewModel {
    #region Name

    /// <summary>
    /// Hidden from property listing because map nodes carry no name of their own.
    /// </summary>
    [Browsable(false)]
    public override string Name {
      get { return null; }
      set { }
    }

    #endregion Name

    public override Uri IconSource => ImageSourceHelper.GetResource("BindingSourceMap.png");

    public override bool CanOpen => false;

    #region Assignment Children

    public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.assignment.Assignment>> Assignments { get; private set; }

    #endregion Assignment Children

    public BindingSourceMapViewModel(alnevan.galnelio.hub.definition.bindingsource.BindingSourceMap bindingSourceMap)
      : base(bindingSourceMap) {
      // Because assignments come in several types, each stored assignment is passed to
      // ResourceRegistry.Create, which builds its view model.
      Assignments = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.assignment.Assignment>, alnevan.galnelio.hub.definition.assignment.Assignment>(
        "Assignment.png",
        Resource.Assignments(), a => ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.assignment.Assignment>, alnevan.galnelio.hub.definition.assignment.Assignment>.Create(a)
      ) {
        DisplayName = "Assignments",
        IsSortedCollection = false
      };

      Assignments.TreeMenuItems.Add(new TreeItemMenuViewModel() {
        Label = "Add Assignment...",
        ExecuteAction = AddAssignment
      });

      // Adding the collection to Children puts it in the tree under the map.
      Children.Add(Assignments);
    }

    protected override void OnInitializeViewModel() {
      // Removal is allowed only when the parent's CanRemoveChild agrees; executing it takes this
      // map out of the parent's Children.
      TreeMenuItems.Add(new TreeItemMenuViewModel() {
        Name = "Remove",
        Label = "Remove",
        CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
        ExecuteAction = () => {
          ParentViewModel.Children.Remove(this);
        }
      });

      base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel() {
      base.OnUninitializeViewModel();
    }

    private void AddAssignment() {
      // ShowPrompt builds and shows the selection dialog in one call, unlike the directive case,
      // which builds its own PromptSelectionViewModel.
      PromptSelectionViewModel<IViewModelInfo> assignmentDefInfo = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.assignment.Assignment>, alnevan.galnelio.hub.definition.assignment.Assignment>.ShowPrompt(
        "New Assignment", "Select a new assignment:", "The assignment type is required.", null, null);

      // When the prompt is cancelled nothing is created; otherwise the selected type info creates
      // a fresh assignment view model that is appended.
      if (assignmentDefInfo.Accepted) {
        var newAssignmentDef = assignmentDefInfo.SelectedItem.Create(null, null);
        Assignments.Children.Add(newAssignmentDef);
      }
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent) {
      // Copies the map through a new resource built from the cloned properties.
      return new BindingSourceMapViewModel(new alnevan.galnelio.hub.definition.bindingsource.BindingSourceMap(Resource.Properties.Clone()));
    }
  }
}
