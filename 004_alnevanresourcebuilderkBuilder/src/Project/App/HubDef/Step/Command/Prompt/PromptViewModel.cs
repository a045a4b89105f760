/*
 * Edits a prompt resource as a leaf tree node with no children. It has five properties, each read
 * and written straight through to the matching resource accessor, with a change notification only
 * on a real change. The inspector editors draw their choices from ancestor nodes. Binding sources
 * come from the enclosing step. Result paths and view definitions come from the enclosing hub
 * definition. Labels come from the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using alnevan.galnelio;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command.Prompt {
  public class PromptViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.Prompt> {
    [Browsable(false)]
    public override string Name {
      get { return null; }
      set { }
    }

    public override Uri IconSource => ImageSourceHelper.GetResource("Prompt.png");

    public override bool CanOpen => false;

    #region BindingSourceDef

    [Browsable(false)]
    [DisplayName("Binding Source Definition")]
    public string BindingSourceDef {
      get { return Resource.BindingSource(); }
      set {
        if (Resource.BindingSource() != value) {
          Resource.BindingSource(value);
          DirtyNotifyOfPropertyChange(nameof(BindingSourceDef));
        }
      }
    }

    #endregion BindingSourceDef

    #region ViewDef

    [Browsable(false)]
    [DisplayName("View Definition")]
    public string ViewDef {
      get { return Resource.ViewDef(); }
      set {
        if (Resource.ViewDef() != value) {
          Resource.ViewDef(value);
          DirtyNotifyOfPropertyChange(nameof(ViewDef));
        }
      }
    }

    #endregion ViewDef

    #region Label

    [Browsable(false)]
    public string Label {
      get { return Resource.Label(); }
      set {
        if (Resource.Label() != value) {
          Resource.Label(value);
          DirtyNotifyOfPropertyChange(nameof(Label));
        }
      }
    }

    #endregion Label

    #region Type

    /// <summary>
    /// Unlike the other four properties, Type has no Browsable(false) and is not given an editor in
    /// CreateInspectableObjectBuilder.
    /// </summary>
    public PromptType Type {
      get { return Resource.Type(); }
      set {
        if (Resource.Type() != value) {
          Resource.Type(value);
          DirtyNotifyOfPropertyChange(nameof(Type));
        }
      }
    }

    #endregion Type

    #region ResultPath

    [Browsable(false)]
    [DisplayName("Result Path")]
    public string ResultPath {
      get { return Resource.ResultPath(); }
      set {
        if (Resource.ResultPath() != value) {
          Resource.ResultPath(value);
          DirtyNotifyOfPropertyChange(nameof(ResultPath));
        }
      }
    }

    #endregion ResultPath

    /// <summary>
    /// Unlike the other view models, no child collections are built, so a prompt stays a leaf in
    /// the tree.
    /// </summary>
    public PromptViewModel(alnevan.galnelio.hub.definition.Prompt prompt)
      : base(prompt) { }

    protected override void OnInitializeViewModel() {
      // CanRemoveChild on the parent decides whether Remove is enabled; Execute detaches this node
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
      // Passing int.MaxValue lets the search climb any number of levels. The hub definition is
      // then searched for from the step, so the editors below expect a prompt to sit under a step,
      // which sits under a hub definition.
      var step = GetAncestorViewModel<StepViewModel>(int.MaxValue);
      var hubDef = step.GetAncestorViewModel<HubDefViewModel>(int.MaxValue);

      return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => {
        // The binding source list is read lazily from the step through a lambda, so binding
        // sources added to the step later can still be offered.
        return g.WithEditor(this, a => a.BindingSourceDef,
          new ComboBoxEditorViewModel<string, IEnumerable<string>>(step, () => step.BindingSourceDefList).IncludeEmpty()
        ).WithEditor(this, a => a.Label,
          new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter())
        ).WithEditor(this, a => a.ResultPath,
          new PathEditorViewModel(App, hubDef.GetEntityDefs(this, true, true, true, true))
        ).WithEditor(this, a => a.ViewDef,
          new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.ViewDefList).IncludeEmpty()
        );
      });
    }
  }
}
