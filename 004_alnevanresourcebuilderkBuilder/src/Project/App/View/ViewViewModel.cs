/*
 * Wraps one galnelio.ui.View resource as an editor tree node. Its children cover load actions,
 * controls, the platform and host scripts, the load complete action, the action bar and script
 * imports, plus an optional refresh action, menu and permission. Property setters write straight
 * through to Resource and report a dirty change only when the value differs. SelectedControl,
 * ControlIsSelected and ActiveViewModel together hold the designer's selection, and their setters
 * clear one another so that either a control or the view itself is selected. MakePreview builds a
 * second view from this resource and then strips every editing ability from its controls.
 */
using Caliburn.Micro;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.LoadAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Script.ScriptImport;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Permission;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.ActionBar;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View
{
  public class ViewViewModel : InheritedViewModel<galnelio.ui.View>, ICloneableViewModel
  {
    /// <summary>
    /// Control highlighted in the designer, or null when none is; kept exclusive with
    /// _controlIsSelected by the two property setters.
    /// </summary>
    private Control.ControlViewModel _selectedControl;
    /// <summary>
    /// True when the view itself, not one of its controls, is the designer's selection.
    /// </summary>
    private bool _controlIsSelected;
    /// <summary>
    /// Node the designer currently shows; BuildBreadCrumbs walks upward from it.
    /// </summary>
    private ViewModel _activeViewModel;
    private ActionViewModel _refreshAction;
    private MenuViewModel _menu;
    private PermissionViewModel _permission;

    public IEnumerable<Control.ControlViewModel> OrderedControls
    {
      get
      {
        // Follows the order of Resource.Controls, not the order of the child nodes, matching each
        // resource to its view model by reference. For example, resources [B, A] with child nodes
        // [A, B] yield B's model, then A's. Every resource control needs a matching view model
        // here, or First throws InvalidOperationException.
        return Resource.Controls.Select(c => Controls.First(cvm => cvm.Resource == c));
      }
    }

    public override string Name
    {
      get
      {
        return Resource.Name;
      }
      set
      {
        // An unchanged name returns before validation, so reassigning the current name never
        // throws.
        if (Resource.Name != value)
        {
          if (!Shell.ApplicationService.IsValidName(value))
          {
            throw new Exception("Invalid Name");
          }

          Resource.Name = value;
          // Going through DisplayName re-applies the host suffix to the new name.
          DisplayName = value;
          DirtyNotifyOfPropertyChange(nameof(Name));
        }
      }
    }

    public override string DisplayName
    {
      get => base.DisplayName;
      set
      {
        // Any host type other than "Alnevan.Mobile", including null, is shown as Desktop. The
        // suffix is fixed when DisplayName is set, so changing AppHostType alone does not refresh
        // it.
        string suffix = AppHostType == "Alnevan.Mobile" ? "Mobile" : "Desktop";
        base.DisplayName = value + " (" + suffix + ")";
      }
    }

    [DisplayName("App Host Type")]
    public string AppHostType
    {
      get
      {
        return Resource.AppHostType;
      }

      set
      {
        if (Resource.AppHostType != value)
        {
          Resource.AppHostType = value;
          DirtyNotifyOfPropertyChange(nameof(AppHostType));
        }
      }
    }

    public override Uri IconSource
    {
      get
      {
        // Non-local views get their own icon so they can be told apart from views defined here.
        if (!IsLocal)
        {
          return ImageSourceHelper.GetResource("InheritedView.png");
        }

        return ImageSourceHelper.GetResource("View.png");
      }
    }

    [Browsable(false)]
    public string Label
    {
      get
      {
        // Stored on the resource's Id rather than on the resource itself; hidden from the default
        // grid and edited through the label editor added in CreateInspectableObjectBuilder.
        return Resource.Id.Label;
      }

      set
      {
        if (Resource.Id.Label != value)
        {
          Resource.Id.Label = value;
          DirtyNotifyOfPropertyChange(nameof(Label));
        }
      }
    }

    [Browsable(false)]
    public string Description
    {
      get
      {
        return Resource.Id.Description;
      }

      set
      {
        if (Resource.Id.Description != value)
        {
          Resource.Id.Description = value;
          DirtyNotifyOfPropertyChange(nameof(Description));
        }
      }
    }

    public string Title
    {
      get
      {
        // Like every flag below, writes through to Resource and marks dirty only on a real change,
        // so assigning the same value leaves the document clean.
        return Resource.Title;
      }

      set
      {
        if (Resource.Title != value)
        {
          Resource.Title = value;
          DirtyNotifyOfPropertyChange(nameof(Title));
        }
      }
    }

    [DisplayName("Show Title")]
    public bool ShowTitle
    {
      get
      {
        return Resource.ShowTitle;
      }

      set
      {
        if (Resource.ShowTitle != value)
        {
          Resource.ShowTitle = value;
          DirtyNotifyOfPropertyChange(nameof(ShowTitle));
        }
      }
    }

    [DisplayName("Is Closeable")]
    public bool IsCloseable
    {
      get
      {
        return Resource.IsCloseable;
      }

      set
      {
        if (Resource.IsCloseable != value)
        {
          Resource.IsCloseable = value;
          DirtyNotifyOfPropertyChange(nameof(IsCloseable));
        }
      }
    }

    [DisplayName("Is Window")]
    public bool IsWindow
    {
      get
      {
        return Resource.IsWindow;
      }

      set
      {
        if (Resource.IsWindow != value)
        {
          Resource.IsWindow = value;
          DirtyNotifyOfPropertyChange(nameof(IsWindow));
        }
      }
    }

    [DisplayName("Is Anchorable")]
    public bool IsAnchorable
    {
      get
      {
        return Resource.IsAnchorable;
      }

      set
      {
        if (Resource.IsAnchorable != value)
        {
          Resource.IsAnchorable = value;
          DirtyNotifyOfPropertyChange(nameof(IsAnchorable));
        }
      }
    }

    [DisplayName("Is Collapsable")]
    public bool IsCollapsable
    {
      get
      {
        return Resource.IsCollapsable;
      }

      set
      {
        if (Resource.IsCollapsable != value)
        {
          Resource.IsCollapsable = value;
          DirtyNotifyOfPropertyChange(nameof(IsCollapsable));
        }
      }
    }

    [DisplayName("Is Expandable")]
    public bool IsExpandable
    {
      get
      {
        return Resource.IsExpandable;
      }

      set
      {
        if (Resource.IsExpandable != value)
        {
          Resource.IsExpandable = value;
          DirtyNotifyOfPropertyChange(nameof(IsExpandable));
        }
      }
    }

    [DisplayName("Is Movable")]
    public bool IsMovable
    {
      get
      {
        return Resource.IsMovable;
      }

      set
      {
        if (Resource.IsMovable != value)
        {
          Resource.IsMovable = value;
          DirtyNotifyOfPropertyChange(nameof(IsMovable));
        }
      }
    }

    [DisplayName("Is Readonly")]
    public bool IsReadonly
    {
      get
      {
        return Resource.IsReadonly;
      }

      set
      {
        if (Resource.IsReadonly != value)
        {
          Resource.IsReadonly = value;
          DirtyNotifyOfPropertyChange(nameof(IsReadonly));
        }
      }
    }

    [DisplayName("Is Resizable")]
    public bool IsResizable
    {
      get
      {
        return Resource.IsResizable;
      }

      set
      {
        if (Resource.IsResizable != value)
        {
          Resource.IsResizable = value;
          DirtyNotifyOfPropertyChange(nameof(IsResizable));
        }
      }
    }

    [Browsable(false)]
    public Control.ControlViewModel SelectedControl
    {
      get
      {
        return _selectedControl;
      }

      set
      {
        // Order matters here: the old control is cleared first, then the view's and any active
        // panel's flags, and only then is the new control flagged.
        Control.ControlViewModel previousOldSelectedControl = _selectedControl;
        _selectedControl = value;

        // The previous control is only cleared when a different control replaces it, so
        // reselecting the same control does not toggle it off.
        if (previousOldSelectedControl != null && previousOldSelectedControl.ControlIsSelected && previousOldSelectedControl != _selectedControl)
        {
          previousOldSelectedControl.ControlIsSelected = false;
        }

        if (_selectedControl != null)
        {
          // Setting false does not re-enter this setter, because ControlIsSelected only touches
          // SelectedControl when given true.
          ControlIsSelected = false;

          if (ActiveViewModel is PanelViewModel panel && panel.ControlIsSelected)
          {
            panel.ControlIsSelected = false;
          }

          if (!_selectedControl.ControlIsSelected)
          {
            _selectedControl.ControlIsSelected = true;
          }

          // Expands the nearest tree parent so the control's node is visible before it is
          // tree-selected. Passing null skips this whole block and only clears the previous
          // control.
          TreeItemViewModel parent = SelectedControl.GetParentViewModel<TreeItemViewModel>();
          if (parent != null)
          {
            parent.TreeIsExpanded = true;
          }

          SelectedControl.TreeIsSelected = true;
        }

        NotifyOfPropertyChange(nameof(SelectedControl));
      }
    }
    [Browsable(false)]
    public bool ControlIsSelected
    {
      get
      {
        return _controlIsSelected;
      }

      set
      {
        // Setting true clears SelectedControl, which deselects the old control, and tree-selects
        // the view. Setting false only stores the flag. The notification comes after this cascade.
        _controlIsSelected = value;
        if(value == true)
        {
          SelectedControl = null;
          TreeIsSelected = true;
        }
        NotifyOfPropertyChange(nameof(ControlIsSelected));
      }
    }

    public ViewModel ActiveViewModel
    {
      get
      {
        return _activeViewModel;
      }

      set
      {
        if (_activeViewModel != value)
        {
          // BreadCrumbs is derived from this value, so it is notified too. The new value must be a
          // TreeItemViewModel for the cast below to succeed.
          _activeViewModel = value;
          NotifyOfPropertyChange(nameof(ActiveViewModel));
          NotifyOfPropertyChange(nameof(BreadCrumbs));
          ((TreeItemViewModel)_activeViewModel).TreeIsSelected = true;
        }
      }
    }

    public IEnumerable<ViewModel> BreadCrumbs
    {
      get
      {
        // BuildBreadCrumbs yields from the active node upward, and Reverse puts the view first.
        // For example, a control inside panel P yields [P, view], which becomes [view, P].
        return BuildBreadCrumbs().Reverse();
      }
    }

    public ScriptSettingsViewModel PlatformScript
    {
      get;
      private set;
    }

    public ScriptSettingsViewModel HostScript
    {
      get;
      private set;
    }

    public ActionBarViewModel ActionBar
    {
      get;
      private set;
    }

    public ActionViewModel LoadCompleteAction
    {
      get;
      private set;
    }

    public ActionViewModel RefreshAction
    {
      get
      {
        return _refreshAction;
      }

      set
      {
        // Keeps the child node, the Resource link and the menu item in step. The old node leaves
        // Children, and the new one is added and sorted. It is only tree-selected when the app is
        // not opening, so loading a file does not move the selection.
        if (_refreshAction != value)
        {
          if (_refreshAction != null)
          {
            Children.Remove(_refreshAction);
          }

          if (value != null)
          {
            Children.Add(value);
            Sort();
            if (!Shell.ApplicationService.IsAppOpening)
            {
              value.TreeIsSelected = true;
            }
          }

          _refreshAction = value;
          Resource.RefreshAction = value?.Resource;

          DirtyNotifyOfPropertyChange(nameof(RefreshAction));
          // Re-evaluates "Add Refresh Action...", which is only enabled while RefreshAction is
          // null. The constructor adds an item with this Name, so First finds it.
          TreeMenuItems.First(m => m?.Name == "RefreshAction").RequeryCanExecute();
        }
      }
    }

    public MenuViewModel Menu
    {
      get
      {
        return _menu;
      }

      set
      {
        // Same bookkeeping as RefreshAction, tied to the "Menu" menu item.
        if (_menu != value)
        {
          if (_menu != null)
          {
            Children.Remove(_menu);
          }

          if (value != null)
          {
            Children.Add(value);
            Sort();
            if (!Shell.ApplicationService.IsAppOpening)
            {
              value.TreeIsSelected = true;
            }
          }

          _menu = value;
          Resource.Menu = value?.Resource;

          DirtyNotifyOfPropertyChange(nameof(Menu));
          TreeMenuItems.First(m => m?.Name == "Menu").RequeryCanExecute();
        }
      }
    }

    public PermissionViewModel Permission
    {
      get
      {
        return _permission;
      }

      set
      {
        // Same bookkeeping as RefreshAction, tied to the "Permission" menu item.
        if (_permission != value)
        {
          if (_permission != null)
          {
            Children.Remove(_permission);
          }

          if (value != null)
          {
            Children.Add(value);
            Sort();
            if (!Shell.ApplicationService.IsAppOpening)
            {
              value.TreeIsSelected = true;
            }
          }

          _permission = value;
          Resource.Permission = value?.Resource;

          DirtyNotifyOfPropertyChange(nameof(Permission));
          TreeMenuItems.First(m => m?.Name == "Permission").RequeryCanExecute();
        }
      }
    }

    public CollectionViewModel<LoadActionViewModel> LoadActions
    {
      get;
      private set;
    }

    public CollectionViewModel<Control.ControlViewModel> Controls
    {
      get;
      private set;
    }

    public CollectionViewModel<ScriptImportViewModel> ScriptImports
    {
      get;
      private set;
    }

    public ViewViewModel(galnelio.ui.View view)
      : base(view)
    {
      // Name is read from the resource, and the DisplayName setter appends the suffix based on the
      // AppHostType already on the resource.
      DisplayName = Name;

      // The Name values of these items are what the optional-child setters look up to requery
      // CanExecute, so they must match.
      TreeMenuItems.Add(
        new TreeItemMenuViewModel
        {
          Name = "RefreshAction",
          Label = "Add Refresh Action...",
          CanExecuteAction = () => RefreshAction == null,
          ExecuteAction = AddRefreshAction
        });

      TreeMenuItems.Add(
        new TreeItemMenuViewModel
        {
          Name = "Menu",
          Label = "Add Menu...",
          CanExecuteAction = () => Menu == null,
          ExecuteAction = AddMenu
        });

      TreeMenuItems.Add(
        new TreeItemMenuViewModel
        {
          Name = "Permission",
          Label = "Add Permission...",
          CanExecuteAction = () => Permission == null,
          ExecuteAction = AddPermission
        });

      TreeMenuItems.Add(
        new TreeItemMenuViewModel
        {
          Label = "Make Into Preview...",
          ExecuteAction = MakePreview
        });

      // The null entry sits between the add items and Remove. The setters' m?.Name lookups
      // tolerate it.
      TreeMenuItems.Add(null);

      TreeMenuItems.Add(
        new TreeItemMenuViewModel
        {
          Name = "Remove",
          Label = "Remove",
          CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
          ExecuteAction = () => ParentViewModel.Children.Remove(this)
        });

      // Each collection node is built over the matching resource list, with a factory that wraps
      // each resource item in its view model.
      LoadActions =
        new ResourceCollectionViewModel<LoadActionViewModel, galnelio.ui.LoadAction>("LoadAction.png", Resource.LoadActions, la => new LoadActionViewModel(la))
        {
          DisplayName = "Load Actions"
        };
      LoadActions.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Load Action...", ExecuteAction = AddLoadAction });
      Children.Add(LoadActions);

      Controls =
        new ResourceCollectionViewModel<Control.ControlViewModel, galnelio.ui.Control>("Control.png", Resource.Controls, c => new Control.ControlViewModel(c))
        {
          DisplayName = "Controls"
        };
      Controls.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Control...", ExecuteAction = AddControl });
      Children.Add(Controls);

      // The two script nodes and the load complete action are created unconditionally and marked
      // CanRemove = false, so they are always present.
      PlatformScript =
        new ScriptSettingsViewModel(view.PlatformScript)
        {
          DisplayName = "Platform Script",
          CanRemove = false
        };
      Children.Add(PlatformScript);

      HostScript =
        new ScriptSettingsViewModel(view.HostScript)
        {
          DisplayName = "Host Script",
          CanRemove = false
        };
      Children.Add(HostScript);

      LoadCompleteAction =
        new ActionViewModel(view.LoadActions.LoadCompleteAction)
        {
          DisplayName = "Load Complete Action",
          CanRemove = false
        };

      Children.Add(LoadCompleteAction);

      // Optional parts present in the resource are assigned through their properties so that the
      // Children, Sort and menu bookkeeping runs during load.
      if (Resource.RefreshAction != null)
      {
        RefreshAction =
          new ActionViewModel(Resource.RefreshAction)
          {
            DisplayName = "Refresh Action"
          };
      }

      ActionBar = new ActionBarViewModel();
      Children.Add(ActionBar);

      if (Resource.Menu != null)
      {
        Menu =
          new MenuViewModel(Resource.Menu) { DisplayName = "Menu" };
      }

      if (Resource.Permission != null)
      {
        Permission =
          new PermissionViewModel(Resource.Permission) { DisplayName = "Permission" };
      }

      ScriptImports = new ResourceCollectionViewModel<ScriptImportViewModel, galnelio.script.ScriptImport>("ScriptImport.png", Resource.ScriptImports, s => new ScriptImportViewModel(s))
      {
        DisplayName = "Script Imports"
      };
      ScriptImports.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Script Import...", ExecuteAction = AddScriptImport });
      Children.Add(ScriptImports);
    }

    public void Selected(bool open)
    {
      // Only a false argument selects the view; true does nothing here.
      if(open == false)
      {
        ControlIsSelected = true;
      }
    }

    public void NavigateBreadCrumb(ViewModel viewModel)
    {
      Services.UIService uiService = IoC.Get<Services.UIService>();
      // Busy state is set before the navigation so the UI shows work until it goes idle.
      uiService.SetBusyUntilIdle();
      // Set first so the breadcrumbs are rebuilt for the target before its selection changes.
      ActiveViewModel = viewModel;

      if (viewModel is Control.ControlViewModel ctrl)
      {
        ctrl.ControlIsSelected = true;
        ctrl.ShowControlActions();
      }
      else
      {
        // A view or panel crumb selects the view itself, and the action bar is emptied because
        // there is no control to supply actions.
        ControlIsSelected = true;
        ActionBar.CurrentActions = null;
      }
    }

    protected override void OnInitializeViewModel()
    {
      base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
      base.OnUninitializeViewModel();
    }

    protected override void Extend()
    {
      // This view must sit under a resource collection of views. Its resource is added to that
      // collection's Resources before the base extension runs.
      GetParentViewModel<ResourceCollectionViewModel<ViewViewModel, galnelio.ui.View>>().Resources.Add(Resource);
      base.Extend();
    }

    protected override void OnActivate()
    {
      if (SelectedControl != null)
      {
        // An unselected node is tree-selected. An already-selected node is handed to the inspector
        // directly instead.
        if (!SelectedControl.TreeIsSelected)
        {
          SelectedControl.TreeIsSelected = true;
        }
        else
        {
          Shell.InspectorSelectedViewModel = SelectedControl;
        }
      }
      else
      {
        if (!TreeIsSelected)
        {
          TreeIsSelected = true;
        }
        else
        {
          Shell.InspectorSelectedViewModel = this;
        }
      }
    }

    public override void Open()
    {
      Services.UIService uiService = IoC.Get<Services.UIService>();
      uiService.SetBusyUntilIdle();
      // Resets the designer to the view level, with no crumbs, no control actions and the view
      // selected, before the base open runs.
      ActiveViewModel = this;
      ActionBar.CurrentActions = null;
      ControlIsSelected = true;
      base.Open();
    }

    protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
      // Adds label editors for Label and Description to the General group. Each lists
      // App.LabelList, and its add callback assigns the new label through the property setter, so
      // dirty tracking runs.
      return base.CreateInspectableObjectBuilder()
        .WithCollapsibleGroup(
          GeneralCategory,
          g => g
            .WithEditor<ViewViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(
              this,
              e => e.Label,
              new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => Label = l), new Converters.CultureLabelConverter()))
            .WithEditor<ViewViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(
              this,
              e => e.Description,
              new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => Description = l), new Converters.CultureLabelConverter()))
        );
    }

    protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
    {
      // Only Remove events are inspected. When the tree drops the menu, permission or refresh
      // action node, the property is nulled, which clears the Resource link and re-enables its
      // "Add ..." item.
      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        foreach (object child in e.OldItems)
        {
          if (child == Menu)
          {
            Menu = null;
          }
          else if (child == Permission)
          {
            Permission = null;
          }
          else if(child == RefreshAction)
          {
            RefreshAction = null;
          }
        }
      }

      base.OnChildrenChanged(e);
    }

    private void AddControl()
    {
      ControlPromptViewModel prompt = new ControlPromptViewModel();
      // No validator is passed; the prompt model supplies the choice, and nothing is added unless
      // it was accepted.
      Shell.ShowInput(
        "New Control",
        "Select a new control:",
        "The control type is required.",
        null,
        prompt);

      if (prompt.Accepted)
      {
        // The new control takes the chosen type and field type.
        Controls.Children.Add(new Control.ControlViewModel(new galnelio.ui.Control { Type = prompt.SelectedType, FieldType = prompt.SelectedFieldType }));
      }
    }

    private void AddMenu()
    {
      string name =
        Shell.ShowInput(
          "New Menu",
          "Enter a name for the menu:",
          "The name of the menu is invalid.",
          n => Shell.ApplicationService.IsValidName(n));

      // A null or empty result, such as a cancelled dialog, leaves the menu unchanged.
      // AddRefreshAction and AddPermission follow the same rule.
      if (!string.IsNullOrEmpty(name))
      {
        Menu = new MenuViewModel(new galnelio.ui.Menu { Name = name });
      }
    }

    private void AddLoadAction()
    {
      // No prompt is shown; a default load action is added at once.
      LoadActions.Children.Add(new LoadActionViewModel(new galnelio.ui.LoadAction()));
    }

    private void AddScriptImport()
    {
      ScriptImports.Children.Add(new ScriptImportViewModel(new galnelio.script.ScriptImport()));
    }

    private void AddRefreshAction()
    {
      string name =
        Shell.ShowInput(
          "New Refresh Action",
          "Enter a name for the refresh action:",
          "The name of the refresh action is invalid.",
          n => Shell.ApplicationService.IsValidName(n));

      if (!string.IsNullOrEmpty(name))
      {
        RefreshAction = new ActionViewModel(new galnelio.ui.action.Action { Name = name });
      }
    }

    private void AddPermission()
    {
      string name =
        Shell.ShowInput(
          "New Permission",
          "Enter a name for the permission:",
          "The name of the permission is invalid.",
          n => Shell.ApplicationService.IsValidName(n));

      if (!string.IsNullOrEmpty(name))
      {
        Permission = new PermissionViewModel(new galnelio.permission.Permission { Name = name });
      }
    }

    private IEnumerable<ViewModel> BuildBreadCrumbs()
    {
      // An active view yields no crumbs, so the breadcrumb list is empty at the top level.
      if (ActiveViewModel == this)
      {
        yield break;
      }

      // The active node itself is left out; the walk starts from its parent. ActiveViewModel must
      // be this view or a descendant of it, since the loop only stops on reaching this.
      ViewModel viewModel = ActiveViewModel.GetParentViewModel<ViewModel>();
      while (true)
      {
        // Only view, control and panel nodes become crumbs; collection and other grouping nodes
        // are skipped.
        if (viewModel is ViewViewModel || viewModel is Control.ControlViewModel || viewModel is PanelViewModel)
        {
          yield return viewModel;
        }

        if (viewModel == this)
        {
          break;
        }

        viewModel = viewModel.GetParentViewModel<ViewModel>();
      }
    }

    private void MakePreview()
    {
      string name =
        Shell.ShowInput(
          "Make Preview",
          "Enter a name for the preview view:",
          "The name of the preview view is invalid.",
          n => Shell.ApplicationService.IsValidName(n));

      // Only null cancels; the validator has already rejected invalid names.
      if (name == null)
      {
        return;
      }

      Services.UIService uiService = IoC.Get<Services.UIService>();
      uiService.SetBusyUntilIdle();
      // The new view model is built over a View made from this resource, and Name is set through
      // the setter, so the name is validated again.
      ViewViewModel view = new ViewViewModel(new galnelio.ui.View(Resource)) { Name = name };
      foreach (Control.ControlViewModel ctrl in view.GetDescendants<Control.ControlViewModel>())
      {
        // Every descendant control is made non-editable, whatever its type.
        ctrl.IsEditable = false;

        if (ctrl.Resource.Type == "Field" || ctrl.Resource.Type == "GridColumn")
        {
          // Reference fields keep their type but lose all six reference operations.
          if (ctrl.Resource.FieldType == galnelio.ui.FieldControlType.Reference)
          {
            if (ctrl.Settings is ReferenceSettingsViewModel reference)
            {
              reference.CanAdd = false;
              reference.CanEdit = false;
              reference.CanManageCompositeDocuments = false;
              reference.CanMarkup = false;
              reference.CanRemove = false;
              reference.CanUpdate = false;
            }
          }
          else
          {
            // This runs before the TextBlock conversion below, because it reads the original field
            // type. Checkbox and rich-text fields are left-aligned.
            if (ctrl.Resource.Type == "Field" && (ctrl.Resource.FieldType == galnelio.ui.FieldControlType.CheckBox || ctrl.Resource.FieldType == galnelio.ui.FieldControlType.RichText))
            {
              ctrl.HorizontalAlignment = galnelio.ui.HorizontalAlignment.Left;
            }

            // Every other field becomes a TextBlock. MinHeight 0 and an empty Height let it size
            // to its text.
            if (ctrl.Resource.FieldType != galnelio.ui.FieldControlType.TextBlock)
            {
              ctrl.FieldType = galnelio.ui.FieldControlType.TextBlock;
              ctrl.MinHeight = 0;
              ctrl.Height = string.Empty;
            }
          }
        }
        else if (ctrl.Resource.Type == "ControlTemplate")
        {
          if (ctrl.Resource.Settings is galnelio.ui.ControlTemplateSettings settings)
          {
            // Replace swaps every case-sensitive "Edit" in the template name, so "OrderEditForm"
            // becomes "OrderPreviewForm".
            settings.Template = settings.Template.Replace("Edit", "Preview");
          }
        }
        else if (ctrl.Resource.Type == "DataSheet")
        {
          if (ctrl.Settings is DataSheetSettingsViewModel settings)
          {
            // A sheet without a view panel reuses its edit panel as the view panel. The edit panel
            // is cleared first so the same panel is not held in both slots.
            if (settings.ViewPanel == null)
            {
              var p = settings.EditPanel;
              settings.EditPanel = null;
              settings.ViewPanel = p;
            }

            settings.CanAdd = false;
            settings.CanDelete = false;
            settings.CanDeleteOnPanel = false;
          }
        }
      }

      // The preview is added as a sibling in the nearest collection of views.
      GetParentViewModel<CollectionViewModel<ViewViewModel>>().Children.Add(view);
    }
    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
      // The clone is a new view model over a View built from this resource.
      return new ViewViewModel(new galnelio.ui.View(Resource));
    }
  }
}
