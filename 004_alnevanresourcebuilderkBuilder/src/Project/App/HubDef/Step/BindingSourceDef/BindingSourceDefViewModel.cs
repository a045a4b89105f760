/*
 * Wraps a binding source definition resource as a tree node with inspector support. Name and
 * EntityDef read and write straight through to the resource, and raise a change notification only
 * when the value actually differs. The constructor builds two child collections from the
 * resource's own lists, Create Directives and Maps, and gives each a menu item for adding entries.
 * Initialization adds a Remove entry that defers to the parent node, and Clone builds an
 * independent copy from the resource's cloned properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.bindingsource;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.BindingSourceDef {
  public class BindingSourceDefViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.BindingSourceDef>, ICloneableViewModel {
    #region Name

    public override string Name {
      get { return Resource.Name(); }
      set {
        // Returning early on an unchanged value skips both the validity check and the dirty
        // notification.
        if (Resource.Name() != value) {
          // Validation runs before the resource is touched, so a rejected name throws and leaves
          // both the resource and DisplayName unchanged.
          if (!Shell.ApplicationService.IsValidName(value)) {
            throw new Exception("Invalid Name");
          }

          Resource.Name(value);
          // DisplayName is updated together with the resource so the tree label follows the new
          // name.
          DisplayName = value;

          DirtyNotifyOfPropertyChange(nameof(Name));
        }
      }
    }

    #endregion Name

    public override Uri IconSource => ImageSourceHelper.GetResource("BindingSourceDef.png");

    public override bool CanOpen => false;

    #region EntityDef

    /// <summary>
    /// Marked not browsable; its editing goes through the combo box editor added in
    /// CreateInspectableObjectBuilder.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Entity Definition")]
    public string EntityDef {
      get { return Resource.EntityDef(); }
      set {
        if (Resource.EntityDef() != value) {
          Resource.EntityDef(value);
          DirtyNotifyOfPropertyChange(nameof(EntityDef));
        }
      }
    }

    #endregion EntityDef

    #region Directive Children

    public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> CreateDirectives { get; private set; }

    public CollectionViewModel<BindingSourceMapViewModel> Maps { get; private set; }

    #endregion Directive Children

    public BindingSourceDefViewModel(alnevan.galnelio.hub.definition.BindingSourceDef bindingSourceDef)
      : base(bindingSourceDef) {
      // The resource is set by the base constructor, so Name can already be read here.
      DisplayName = Name;

      // Each directive already stored in the resource becomes a view model through
      // DirectiveViewModel.OnNewDirective. IsSortedCollection is turned off for this collection.
      CreateDirectives = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>(
        "Directive.png",
        Resource.CreateDirectives(), d => DirectiveViewModel.OnNewDirective(d)) {
        DisplayName = "Create Directives",
        IsSortedCollection = false
      };

      CreateDirectives.TreeMenuItems.Add(new TreeItemMenuViewModel() {
        Label = "Add Directive...",
        ExecuteAction = AddCreateDirective
      });

      // Registering the collection in Children places it as a node under this definition.
      Children.Add(CreateDirectives);

      // Maps are built directly as BindingSourceMapViewModel, with no registry lookup, because
      // there is only one map type.
      Maps = new ResourceCollectionViewModel<BindingSourceMapViewModel, BindingSourceMap>(
        "BindingSourceMap.png",
        Resource.Maps(),
        m => new BindingSourceMapViewModel(m)
      ) {
        DisplayName = "Maps",
        IsSortedCollection = false
      };

      Maps.TreeMenuItems.Add(new TreeItemMenuViewModel() {
        Label = "Add Map...",
        ExecuteAction = AddMap
      });

      Children.Add(Maps);
    }

    protected override void OnInitializeViewModel() {
      // CanExecute asks the parent whether this child may be removed; Execute then detaches it
      // from the parent's Children.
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

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder() {
      // The entity list is passed as a lambda, so App.EntityDefList is read when the editor asks
      // for it rather than once when the builder is made.
      return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => {
        return g.WithEditor(this, a => a.EntityDef,
          new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty()
        );
      });
    }

    private void AddCreateDirective() {
      // The choices are every directive view model type known to the resource registry, ordered by
      // display name.
      var prompt = new PromptSelectionViewModel<IViewModelInfo>(
        ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.GetTypes()
          .OrderBy(vmi => vmi.DisplayName)) {
        DisplayMemberPath = nameof(IViewModelInfo.DisplayName)
      };
      Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, prompt, null);

      // Accepted is read right after ShowInput returns, so this relies on the call waiting for the
      // user's answer; nothing is added on cancel.
      if (prompt.Accepted) {
        var newDirectiveDef = prompt.SelectedItem.Create(null, null);
        CreateDirectives.Children.Add(newDirectiveDef);
      }
    }

    private void AddMap() {
      // A map needs no type choice, so a blank BindingSourceMap is added at once without a prompt.
      Maps.Children.Add(new BindingSourceMapViewModel(new BindingSourceMap()));
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent) {
      // The copy is built from Resource.Properties.Clone(), so later edits to the copy do not go
      // through this view model's resource.
      return new BindingSourceDefViewModel(new alnevan.galnelio.hub.definition.BindingSourceDef(Resource.Properties.Clone()));
    }
  }
}
