/*
 * Wraps a typed Visual resource for the editor's tree and property inspector. Scalar property
 * setters write through to the resource only when the value changes, then call
 * DirtyNotifyOfPropertyChange. Four optional child slots (visible and enabled conditions,
 * permission and edit permission) are each kept in step in three places: the backing field, the
 * Children collection and the resource. OnChildrenChanged clears a slot when its child is removed
 * from Children. The constructor must add the tree menu items before loading existing slots from
 * the resource, because every slot setter looks up its menu item by Name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;

/// <summary>
/// Base for view models of concrete visuals. Derived types opt into holding child visuals by
/// overriding CanAddVisual.
/// </summary>
public abstract class VisualViewModel<TVisual> : VisualViewModel, IResourceViewModel<TVisual>
  where TVisual : Visual<TVisual>
{
  /// <summary>
  /// Backing fields for the four optional child slots. A null field means the slot is empty, and
  /// the matching "Add ..." menu item is enabled.
  /// </summary>
  private IResourceViewModel<alnevan.galnelio.hub.condition.Condition>? _visibleWhen;
  private IResourceViewModel<alnevan.galnelio.hub.condition.Condition>? _enabledWhen;
  private PermissionViewModel? _permission;
  private PermissionViewModel? _editPermission;

  /// <summary>
  /// Hides the untyped base Resource. The cast holds because the constructor passes its TVisual
  /// argument to the base.
  /// </summary>
  public new TVisual Resource
  {
    get { return (TVisual)base.Resource; }
  }

  public override string Name
  {
    get { return Resource.Name(); }

    // Validation and the DisplayName update only run when the name actually changes. An invalid
    // name throws and leaves the resource untouched. DisplayName is kept equal to the name so the
    // tree label follows renames.
    set {
      if (Resource.Name() != value) {
        if (!Shell.ApplicationService.IsValidName(value))
          throw new Exception("Invalid Name");

        Resource.Name(value);
        DisplayName = value;
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  /// <summary>
  /// Hidden from the default property grid. CreateInspectableObjectBuilder still edits it, through
  /// a combo box fed by App.DataTagList with an empty choice added.
  /// </summary>
  [DisplayName("Data Tag")]
  [Browsable(false)]
  public string DataTag
  {
    get { return Resource.DataTag(); }

    set {
      if (Resource.DataTag() != value) {
        Resource.DataTag(value);
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  [DisplayName("Disable Auto Layout")]
  public bool DisableAutoLayout
  {
    get { return Resource.DisableAutoLayout(); }

    set {
      if (Resource.DisableAutoLayout() != value) {
        Resource.DisableAutoLayout(value);
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  [DisplayName("Is Required")]
  public bool IsRequired
  {
    get { return Resource.IsRequired(); }

    set {
      if (Resource.IsRequired() != value) {
        Resource.IsRequired(value);
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  [DisplayName("Is Read Only")]
  public bool IsReadOnly
  {
    get { return Resource.IsReadOnly(); }

    set {
      if (Resource.IsReadOnly() != value) {
        Resource.IsReadOnly(value);
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  /// <summary>
  /// Hidden by default like DataTag. CreateInspectableObjectBuilder edits it with a thickness
  /// editor inside the general group.
  /// </summary>
  [Browsable(false)]
  public string Margin
  {
    get { return Resource.Margin(); }

    set {
      if (Resource.Margin() != value) {
        Resource.Margin(value);
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  public string Width
  {
    get { return Resource.Width(); }

    set {
      if (Resource.Width() != value) {
        Resource.Width(value);
        DirtyNotifyOfPropertyChange();
      }
    }
  }

  [Category("Border")]
  [DisplayName("Background")]
  public Color BorderBackground
  {
    get {
      // A missing border, or an empty or whitespace background, reads as Transparent. Any other
      // string is parsed by the WPF ColorConverter, which throws if the text is not a colour it
      // recognises.
      var background = Resource.Border()?.Background();
      if (string.IsNullOrWhiteSpace(background))
        return Colors.Transparent;

      return (Color)ColorConverter.ConvertFromString(background);
    }

    set {
      // The Border is created lazily on first write. Unlike the scalar setters, this one always
      // writes and notifies, with no equality check. Color.ToString gives the #AARRGGBB form, e.g.
      // Colors.Red becomes "#FFFF0000", which the getter parses back.
      if (Resource.Border() == null)
        Resource.Border(new Border());

      Resource.Border()!.Background(value.ToString());
      DirtyNotifyOfPropertyChange();
    }
  }

  [Category("Border")]
  [DisplayName("Brush")]
  public Color BorderBrush
  {
    get {
      var brush = Resource.Border()?.Brush();
      if (string.IsNullOrWhiteSpace(brush))
        return Colors.Transparent;

      return (Color)ColorConverter.ConvertFromString(brush);
    }

    set {
      if (Resource.Border() == null)
        Resource.Border(new Border());

      Resource.Border()!.Brush(value.ToString());
      DirtyNotifyOfPropertyChange();
    }
  }

  [Browsable(false)]
  [Category("Border")]
  [DisplayName("Thickness")]
  public string? BorderThickness
  {
    // Returns null when the resource has no Border. The setter still creates one, even when it is
    // assigning null.
    get { return Resource.Border()?.Thickness(); }

    set {
      if (Resource.Border() == null)
        Resource.Border(new Border());

      Resource.Border()!.Thickness(value);
      DirtyNotifyOfPropertyChange();
    }
  }

  public IResourceViewModel<alnevan.galnelio.hub.condition.Condition>? VisibleWhen
  {
    get { return _visibleWhen; }

    set {
      // Setter order: detach the old child from the tree, then attach and sort the new one. The
      // new child is selected in the tree only outside app opening, so loading a project does not
      // move the selection. The resource reference is updated last, and then the menu item is
      // requeried because its CanExecute depends on the slot being empty.
      if (_visibleWhen != value) {
        if (_visibleWhen != null)
          Children.Remove(_visibleWhen);

        if (value != null) {
          Children.Add(value);
          Sort();

          if (!Shell.ApplicationService.IsAppOpening)
            value.TreeIsSelected = true;
        }

        _visibleWhen = value;
        Resource.VisibleWhen(value != null ? value.Resource : null);

        DirtyNotifyOfPropertyChange();
        // First throws if no menu item has this Name; the constructor adds it before any slot is
        // assigned. The m?.Name form skips the null entries in TreeMenuItems.
        TreeMenuItems.First(m => m?.Name == nameof(VisibleWhen)).RequeryCanExecute();
      }
    }
  }

  public IResourceViewModel<alnevan.galnelio.hub.condition.Condition>? EnabledWhen
  {
    get { return _enabledWhen; }

    set {
      if (_enabledWhen != value) {
        if (_enabledWhen != null)
          Children.Remove(_enabledWhen);

        if (value != null) {
          Children.Add(value);
          Sort();

          if (!Shell.ApplicationService.IsAppOpening)
            value.TreeIsSelected = true;
        }

        _enabledWhen = value;
        Resource.EnabledWhen(value != null ? value.Resource : null);

        DirtyNotifyOfPropertyChange();
        TreeMenuItems.First(m => m?.Name == nameof(EnabledWhen)).RequeryCanExecute();
      }
    }
  }

  public PermissionViewModel? Permission
  {
    get { return _permission; }

    set {
      if (_permission != value) {
        if (_permission != null)
          Children.Remove(_permission);

        if (value != null) {
          Children.Add(value);
          Sort();

          if (!Shell.ApplicationService.IsAppOpening)
            value.TreeIsSelected = true;
        }

        _permission = value;
        Resource.Permission(value?.Resource);

        DirtyNotifyOfPropertyChange();
        TreeMenuItems.First(m => m?.Name == nameof(Permission)).RequeryCanExecute();
      }
    }
  }

  public PermissionViewModel? EditPermission
  {
    get { return _editPermission; }

    set {
      if (_editPermission != value) {
        if (_editPermission != null)
          Children.Remove(_editPermission);

        if (value != null) {
          Children.Add(value);
          Sort();

          if (!Shell.ApplicationService.IsAppOpening)
            value.TreeIsSelected = true;
        }

        _editPermission = value;
        Resource.EditPermission(value?.Resource);

        DirtyNotifyOfPropertyChange();
        TreeMenuItems.First(m => m?.Name == nameof(EditPermission)).RequeryCanExecute();
      }
    }
  }

  /// <summary>
  /// Menu items are added before the resource's existing slots are loaded below. Assigning those
  /// slots runs the setters, which need the named menu items to exist.
  /// </summary>
  public VisualViewModel(TVisual visual)
    : base(visual)
  {
    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(EditPermission),
        Label = "Add Edit Permission",
        CanExecuteAction = () => EditPermission == null,
        ExecuteAction = AddEditPermission
      });

    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(EnabledWhen),
        Label = "Add Enabled When",
        CanExecuteAction = () => EnabledWhen == null,
        ExecuteAction = AddEnabledWhen
      });

    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(Permission),
        Label = "Add Permission",
        CanExecuteAction = () => Permission == null,
        ExecuteAction = AddPermission
      });

    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(VisibleWhen),
        Label = "Add Visible When",
        CanExecuteAction = () => VisibleWhen == null,
        ExecuteAction = AddVisibleWhen
      });

    // Both paste entries share CanPaste, so both are enabled only when the clipboard holds exactly
    // one initialized condition view model.
    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = "Paste Enabled When",
        Label = "Paste Enabled When",
        CanExecuteAction = CanPaste,
        ExecuteAction = PasteEnabledWhen
      });

    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = "Paste Visible When",
        Label = "Paste Visible When",
        CanExecuteAction = CanPaste,
        ExecuteAction = PasteVisibleWhen
      });

    // Adds a null entry to the menu list; the setters' lookups skip it through m?.Name.
    TreeMenuItems.Add(null);

    // CanAddVisual is tested first, so Visuals is only read when this constructor has created it.
    // The item is enabled only when Visuals already contains at least one VisualViewModel child.
    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(SetChildMinWidths),
        Label = "Set Child Min Widths",
        CanExecuteAction = () => CanAddVisual() && Visuals.GetChildren<VisualViewModel>().Any(),
        ExecuteAction = SetChildMinWidths
      });

    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(SetChildMaxWidths),
        Label = "Set Child Max Widths",
        CanExecuteAction = () => CanAddVisual() && Visuals.GetChildren<VisualViewModel>().Any(),
        ExecuteAction = SetChildMaxWidths
      });

    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = nameof(SetChildLabelMaxWidths),
        Label = "Set Child Label Max Widths",
        CanExecuteAction = () => CanAddVisual() && Visuals.GetChildren<VisualViewModel>().Any(),
        ExecuteAction = SetChildLabelMaxWidths
      });

    DisplayName = Name;

    // Loading goes through the public setters, so each existing child is also added to Children
    // and sorted.
    if (Resource.EditPermission() != null) {
      EditPermission = new PermissionViewModel(Resource.EditPermission()!) { DisplayName = "Edit Permission" };
    }

    if (Resource.EnabledWhen() != null) {
      // The registry call may yield null, e.g. when no view model is registered for the
      // condition's type. The display name is therefore set only after a null check.
      EnabledWhen = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>,
        alnevan.galnelio.hub.condition.Condition>.Create(Resource.EnabledWhen()!);

      if (EnabledWhen != null)
        EnabledWhen.DisplayName = "Enabled When";
    }

    if (Resource.Permission() != null) {
      Permission = new PermissionViewModel(Resource.Permission()!) { DisplayName = "Permission" };
    }

    if (Resource.VisibleWhen() != null) {
      VisibleWhen = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>,
        alnevan.galnelio.hub.condition.Condition>.Create(Resource.VisibleWhen()!);

      if (VisibleWhen != null)
        VisibleWhen.DisplayName = "Visible When";
    }

    // IsSortedCollection is false so the child visuals keep their document order. MoveUp and
    // MoveDown rely on that order when they shift positions within Visuals.Children.
    if (CanAddVisual()) {
      Visuals = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.visual.Visual>,
          alnevan.galnelio.hub.definition.visual.Visual>("Visual.png", Resource, OnNewVisual,
          CanPasteVisualType)
        { DisplayName = "Visuals", IsSortedCollection = false };

      Visuals.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Visual...", ExecuteAction = AddVisual });

      Children.Add(Visuals);
    }
  }

  protected override void OnInitializedViewModel()
  {
    // The ViewDefViewModel root gets no Move Up or Move Down entries. Every other visual is moved
    // within its nearest visual ancestor.
    if (this is not ViewDefViewModel) {
      TreeMenuItems.Add(
        new TreeItemMenuViewModel {
          Label = "Move Up",
          ExecuteAction = MoveUp,
          CanExecuteAction = CanMoveUp
        });

      TreeMenuItems.Add(
        new TreeItemMenuViewModel {
          Label = "Move Down",
          ExecuteAction = MoveDown,
          CanExecuteAction = CanMoveDown
        });
    }

    TreeMenuItems.Add(null);

    // Removing goes through the parent's Children, which lets the parent's own OnChildrenChanged
    // react, the same way this class clears its slots.
    TreeMenuItems.Add(
      new TreeItemMenuViewModel {
        Name = "Remove",
        Label = "Remove",
        CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
        ExecuteAction = () => ParentViewModel.Children.Remove(this)
      });

    base.OnInitializedViewModel();
  }

  protected override void OnUninitializeViewModel()
  {
    base.OnUninitializeViewModel();
  }

  protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
  {
    // Keeps the slots consistent when a slot's child is removed from Children by other means, such
    // as the child's Remove menu item. Setting the slot to null runs its setter, which clears the
    // resource reference and re-enables the "Add ..." item. Only Remove notifications are handled
    // here.
    if (e.Action == NotifyCollectionChangedAction.Remove) {
      foreach (object item in e.OldItems!) {
        if (item == Permission)
          Permission = null;

        else if (item == EditPermission)
          EditPermission = null;

        else if (item == EnabledWhen)
          EnabledWhen = null;

        else if (item == VisibleWhen)
          VisibleWhen = null;
      }
    }

    base.OnChildrenChanged(e);
  }

  public override IInspectableObject ToInspectableObject()
  {
    // The nearest IVisualViewModel ancestor, if there is one, adds properties this visual inherits
    // from its container. A visual with no such ancestor shows only its own properties.
    var builder = CreateInspectableObjectBuilder();

    var visualContainer = this.GetAncestorViewModel<IVisualViewModel>();
    visualContainer?.AddInheritedProperties(builder, this);

    return builder.ToInspectableObject();
  }

  /// <summary>
  /// Only the ViewDefViewModel root produces a view. Nested visuals return null and are shown
  /// inside the root's document instead; see Open.
  /// </summary>
  public override object GetView(object context = null)
  {
    if (this is ViewDefViewModel)
      return base.GetView(context);

    return null;
  }

  public override void Open()
  {
    IoC.Get<UIService>().SetBusyUntilIdle();
    // A visual with no ViewDefViewModel ancestor cannot be shown, so Open returns after only
    // requesting the busy state.
    var viewdef = this.GetAncestorViewModel<ViewDefViewModel>();

    if (viewdef is null)
      return;

    // The active visual is set before the document opens, so the document opens with this visual
    // selected.
    viewdef.ActiveViewModel = this;
    VisualIsSelected = true;
    Shell.OpenDocument(viewdef);
  }

  protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
  {
    // DataTag and Margin go in the collapsible general group. BorderThickness is attached at the
    // top level of the builder.
    return base.CreateInspectableObjectBuilder()
    .WithCollapsibleGroup(GeneralCategory, group =>
      group
      .WithEditor(this, a => a.DataTag, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.DataTagList).IncludeEmpty())
      .WithEditor(this, a => a.Margin, new ThicknessEditorViewModel()))
   .WithEditor(this, a => a.BorderThickness, new ThicknessEditorViewModel());
  }

  /// <summary>
  /// Defaults to false, so a plain visual gets no Visuals collection, no "Add Visual..." item and
  /// no child-width menu entries.
  /// </summary>
  protected virtual bool CanAddVisual()
  {
    return false;
  }

  protected virtual bool CanPasteVisualType(Type visualType)
  {
    return true;
  }

  /// <summary>
  /// Drops ViewDef, Tab and RadioButton, plus any type implementing IItemsField. So if the registry
  /// lists ViewDef, Label and a type implementing IItemsField, only Label is offered.
  /// </summary>
  protected virtual IEnumerable<IViewModelInfo> FilterVisualTypes(IEnumerable<IViewModelInfo> types)
  {
    return types.Where(t => {
      if (t.Type == typeof(alnevan.galnelio.hub.definition.visual.ViewDef) || t.Type == typeof(Tab) || t.Type == typeof(RadioButton))
        return false;

      if (t.Type.GetInterfaces().Any(i => i == typeof(IItemsField)))
        return false;

      return true;
    });
  }

  private void AddVisual()
  {
    // Candidate types come from the resource registry, filtered by FilterVisualTypes, which
    // derived classes may override, and ordered by display name.
    var selectionViewModel =
      new PromptSelectionViewModel<IViewModelInfo>(FilterVisualTypes(ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.visual.Visual>,
        alnevan.galnelio.hub.definition.visual.Visual>.GetTypes()).OrderBy(vmi => vmi.DisplayName))
        {
          DisplayMemberPath = nameof(IViewModelInfo.DisplayName)
        };

    Shell.ShowInput("New Visual", "Select a new visual:", "The visual type is required.",
      promptViewModel: selectionViewModel);

    // Cancelling the prompt adds nothing. The "Add Visual..." item only exists when Visuals was
    // created, which is why Visuals is not null here.
    if (selectionViewModel.Accepted) {
      var visual = selectionViewModel.SelectedItem!.Create(null);
      Visuals!.Children.Add(visual);
    }
  }

  private void AddPermission()
  {
    // Starts with an empty Permission. Assigning it through the setter links it to the resource
    // and the tree.
    Permission = new PermissionViewModel(new Permission()) { DisplayName = "Permission" };
  }

  private void AddEditPermission()
  {
    EditPermission = new PermissionViewModel(new Permission()) { DisplayName = "Edit Permission" };
  }

  private void AddEnabledWhen()
  {
    // The prompt is given this view model as its context. When the prompt is not accepted the slot
    // keeps its current value.
    var selectionViewModel = new ConditionPromptViewModel(this);

    Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.",
      promptViewModel: selectionViewModel);

    if (selectionViewModel.Accepted) {
      var condition = selectionViewModel.SelectedType!.Create(null) as IResourceViewModel<alnevan.galnelio.hub.condition.Condition>;
      condition!.DisplayName = "Enabled When";
      EnabledWhen = condition;
    }
  }

  private void AddVisibleWhen()
  {
    var selectionViewModel = new ConditionPromptViewModel(this);

    Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.",
      promptViewModel: selectionViewModel);

    if (selectionViewModel.Accepted) {
      var condition = selectionViewModel.SelectedType!.Create(null) as IResourceViewModel<alnevan.galnelio.hub.condition.Condition>;
      condition!.DisplayName = "Visible When";
      VisibleWhen = condition;
    }
  }

  private void SetChildMinWidths()
  {
    // A cancelled or empty input changes nothing. Otherwise the same string is applied to each
    // direct VisualViewModel child of Visuals.
    string? minWidth = Shell.ShowInput("Child Min Widths", "Enter min width:", "The min width is required.");

    if (!string.IsNullOrEmpty(minWidth)) {
      Visuals!.GetChildren<VisualViewModel>().Apply(v => v.MinWidth = minWidth);
    }
  }

  private void SetChildMaxWidths()
  {
    string? maxWidth = Shell.ShowInput("Child Max Widths", "Enter max width:", "The max width is required.");

    if (!string.IsNullOrEmpty(maxWidth)) {
      Visuals!.GetChildren<VisualViewModel>().Apply(v => v.MaxWidth = maxWidth);
    }
  }

  private void SetChildLabelMaxWidths()
  {
    string? maxWidth = Shell.ShowInput("Child Label Max Widths", "Enter label max width:",
      "The label max width is required.");

    if (!string.IsNullOrEmpty(maxWidth)) {
      Visuals!.GetChildren<VisualViewModel>().Apply(v => v.LabelMaxWidth = maxWidth);
    }
  }

  private bool CanMoveDown()
  {
    // Whether the visual can move is decided by the parent's resource, not by view-model
    // positions.
    var parent = this.GetAncestorViewModel<IVisualViewModel>();
    return parent.Resource.CanMoveDown(Resource);
  }

  private bool CanMoveUp()
  {
    var parent = this.GetAncestorViewModel<IVisualViewModel>();
    return parent.Resource.CanMoveUp(Resource);
  }

  private void MoveUp()
  {
    var parent = this.GetAncestorViewModel<IVisualViewModel>();
    // Moves by one place within the parent's Visuals.Children, e.g. index 3 becomes 2. This relies
    // on CanMoveUp having allowed the move.
    int index = parent.Visuals!.Children.IndexOf(this);
    parent.Visuals.Children.Move(index, index - 1);
  }

  private void MoveDown()
  {
    var parent = this.GetAncestorViewModel<IVisualViewModel>();
    int index = parent.Visuals!.Children.IndexOf(this);
    parent.Visuals.Children.Move(index, index + 1);
  }

  private void PasteEnabledWhen()
  {
    // Both paste actions use GetPasteClone, so pasting empties the clipboard and can happen only
    // once per copy.
    var clone = GetPasteClone();
    if (clone != null) {
      clone.DisplayName = "Enabled When";
      EnabledWhen = clone;
    }
  }

  private void PasteVisibleWhen()
  {
    var clone = GetPasteClone();
    if (clone != null) {
      clone.DisplayName = "Visible When";
      VisibleWhen = clone;
    }
  }

  private IResourceViewModel<alnevan.galnelio.hub.condition.Condition>? GetPasteClone()
  {
    var clipboardService = IoC.Get<ClipboardService>();
    // Single throws unless the clipboard holds exactly one item; CanPaste checks this first. The
    // clipboard is cleared once the item is taken.
    var paste = clipboardService.Get<ICloneableViewModel>().Single();
    clipboardService.Clear();

    // The item is cloned with this view model as the clone's context. The result is null when the
    // clone is not a condition view model, and the paste actions then leave the slot unchanged.
    return paste.Clone(this) as IResourceViewModel<alnevan.galnelio.hub.condition.Condition>;
  }

  private bool CanPaste()
  {
    // A disabled visual never accepts a paste.
    if (!IsEnabled)
      return false;

    var clipboardService = IoC.Get<ClipboardService>();
    // The clipboard's item type must be both cloneable and a condition view model, and the
    // clipboard must hold items.
    bool valid = typeof(ICloneableViewModel).IsAssignableFrom(clipboardService.GetItemsType()) && clipboardService.HasItems &&
                 typeof(IResourceViewModel<alnevan.galnelio.hub.condition.Condition>).IsAssignableFrom(clipboardService.GetItemsType());

    // This check has a side effect: an uninitialized clipboard item is discarded, so the paste
    // entries stay disabled until something new is copied.
    if (valid && !clipboardService.Get<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>>().Single().IsViewModelInitialized) {
      clipboardService.Clear();
      valid = false;
    }

    return valid;
  }
}
