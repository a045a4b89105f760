/*
 * Presents one entity definition as a node in an editor tree and in a property inspector. Scalar
 * properties read and write straight through to the wrapped resource, and every setter that sees a
 * real change calls DirtyNotifyOfPropertyChange. The constructor builds the child nodes (parent
 * entity definitions, attributes, optional behaviors and delete settings, permissions, optional
 * platform script) along with the context-menu items that add them. The optional Behaviors and
 * Delete nodes are attached and detached only through their property setters, which keep Children,
 * the resource and the menu enablement in step. OnChildrenChanged sends tree removals of those
 * nodes back through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.permission;
using alnevan.galnelio.hub.behavior;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Behavior;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.ParentEntityDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Permission;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef
{
  /// <summary>
  /// Tree and inspector node for one EntityDef. The definition passed to the constructor is reached
  /// through Resource, and the inspector uses the localized attributes on each property for its
  /// captions.
  /// </summary>
  [LocalizedDisplayName(typeof(EntityDefViewModel))]
  public class EntityDefViewModel : InheritedViewModel<alnevan.galnelio.entity.EntityDef>, ICloneableViewModel, IProvideEntityDefsViewModel
  {
    #region Properties

    [LocalizedDisplayName(typeof(EntityDefViewModel), "Name")]
    [LocalizedDescription(typeof(EntityDefViewModel), "Name")]
    public override string Name
    {
      get
      {
        return Resource.Name;
      }
      set
      {
        if (Resource.Name != value)
        {
          if (!Shell.ApplicationService.IsValidName(value))
            throw new Exception("Invalid Entity Definition Name");
          Resource.Name = value;
          DisplayName = value;
          DirtyNotifyOfPropertyChange("Name");
        }
      }
    }
        
    [LocalizedDisplayName(typeof(EntityDefViewModel), "EntityType")]
    [LocalizedDescription(typeof(EntityDefViewModel), "EntityType")]
    public alnevan.galnelio.entity.EntityType EntityType
    {
      get
      {
        return Resource.EntityType;
      }
      set
      {
        if (Resource.EntityType != value)
        {
          Resource.EntityType = value;
          DirtyNotifyOfPropertyChange("EntityType");
        }
      }
    }

    /// <summary>
    /// Picks the icon from IsLocal: local definitions show EntityDef.png and all others show
    /// InheritedEntityDef.png.
    /// </summary>
    public override Uri IconSource
    {
      get
      {
        return IsLocal ? ImageSourceHelper.GetResource("EntityDef.png") : ImageSourceHelper.GetResource("InheritedEntityDef.png");
      }
    }
    
    public override bool CanOpen
    {
      get { return false; }
    }
    
    [LocalizedDisplayName(typeof(EntityDefViewModel), "IsConfigurable")]
    [LocalizedDescription(typeof(EntityDefViewModel), "IsConfigurable")]
    public bool? IsConfigurable
    {
      get
      {
        return Resource.IsConfigurable.ToNullableBoolean();
      }
      set
      {
        if (Resource.IsConfigurable != value.ToBooleanType())
        {
          Resource.IsConfigurable = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("IsConfigurable");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "IsReportable")]
    [LocalizedDescription(typeof(EntityDefViewModel), "IsReportable")]
    public bool? IsReportable
    {
      get
      {
        return Resource.IsReportable.ToNullableBoolean();
      }
      set
      {
        if (Resource.IsReportable != value.ToBooleanType())
        {
          Resource.IsReportable = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("IsReportable");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "IsSearchable")]
    [LocalizedDescription(typeof(EntityDefViewModel), "IsSearchable")]
    public bool? IsSearchable
    {
      get
      {
        return Resource.IsSearchable.ToNullableBoolean();
      }
      set
      {
        if (Resource.IsSearchable != value.ToBooleanType())
        {
          Resource.IsSearchable = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("IsSearchable");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "IsSparse")]
    [LocalizedDescription(typeof(EntityDefViewModel), "IsSparse")]
    public bool? IsSparse
    {
      get
      {
        return Resource.IsSparse.ToNullableBoolean();
      }
      set
      {
        if (Resource.IsSparse != value.ToBooleanType())
        {
          Resource.IsSparse = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("IsSparse");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "DefaultEntityActionList")]
    [LocalizedDescription(typeof(EntityDefViewModel), "DefaultEntityActionList")]
    public string DefaultEntityActionList
    {
      get
      {
        return Resource.DefaultEntityActionList;
      }
      set
      {
        if (Resource.DefaultEntityActionList != value)
        {
          Resource.DefaultEntityActionList = value;
          DirtyNotifyOfPropertyChange("DefaultEntityActionList");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "DefaultReport")]
    [LocalizedDescription(typeof(EntityDefViewModel), "DefaultReport")]
    public string DefaultReport
    {
      get
      {
        return Resource.DefaultReport;
      }
      set
      {
        if (Resource.DefaultReport != value)
        {
          Resource.DefaultReport = value;
          DirtyNotifyOfPropertyChange("DefaultReport");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "OwnerDeleteDeactivatesLinks")]
    [LocalizedDescription(typeof(EntityDefViewModel), "OwnerDeleteDeactivatesLinks")]
    public bool? OwnerDeleteDeactivatesLinks
    {
      get
      {
        return Resource.OwnerDeleteDeactivatesLinks.ToNullableBoolean();
      }
      set
      {
        if (Resource.OwnerDeleteDeactivatesLinks != value.ToBooleanType())
        {
          Resource.OwnerDeleteDeactivatesLinks = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("OwnerDeleteDeactivatesLinks");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "OwnerDeleteDeactivatesOwnerChildren")]
    [LocalizedDescription(typeof(EntityDefViewModel), "OwnerDeleteDeactivatesOwnerChildren")]
    public bool? OwnerDeleteDeactivatesOwnerChildren
    {
      get
      {
        return Resource.OwnerDeleteDeactivatesOwnerChildren.ToNullableBoolean();
      }
      set
      {
        if (Resource.OwnerDeleteDeactivatesOwnerChildren != value.ToBooleanType())
        {
          Resource.OwnerDeleteDeactivatesOwnerChildren = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("OwnerDeleteDeactivatesOwnerChildren");
        }
      }
    }

    [LocalizedDisplayName(typeof(EntityDefViewModel), "DeleteDeactivatesLinks")]
    [LocalizedDescription(typeof(EntityDefViewModel), "DeleteDeactivatesLinks")]
    public bool? DeleteDeactivatesLinks
    {
      get
      {
        return Resource.DeleteDeactivatesLinks.ToNullableBoolean();
      }
      set
      {
        if (Resource.DeleteDeactivatesLinks != value.ToBooleanType())
        {
          Resource.DeleteDeactivatesLinks = value.ToBooleanType();
          DirtyNotifyOfPropertyChange("DeleteDeactivatesLinks");
        }
      }
    }

    #region Base

    /// <summary>
    /// The label properties in this region are hidden from the default property grid by
    /// Browsable(false). They are edited through the label editors that
    /// CreateInspectableObjectBuilder adds to the general group.
    /// </summary>
    [Browsable(false)]
    [LocalizedDisplayName(typeof(EntityDefViewModel), "Label")]
    [LocalizedDescription(typeof(EntityDefViewModel), "Label")]
    public string Label
    {
      get
      {
        return Resource.Label;
      }
      set
      {
        if (Resource.Label != value)
        {
          Resource.Label = value;
          DirtyNotifyOfPropertyChange("Label");
        }
      }
    }

    [Browsable(false)]
    [LocalizedDisplayName(typeof(EntityDefViewModel), "LabelAbbv")]
    [LocalizedDescription(typeof(EntityDefViewModel), "LabelAbbv")]
    public string LabelAbbv
    {
      get
      {
        return Resource.LabelAbbv;
      }
      set
      {
        if (Resource.LabelAbbv != value)
        {
          Resource.LabelAbbv = value;
          DirtyNotifyOfPropertyChange("LabelAbbv");
        }
      }
    }

    [Browsable(false)]
    [LocalizedDisplayName(typeof(EntityDefViewModel), "LabelAbbvPlural")]
    [LocalizedDescription(typeof(EntityDefViewModel), "LabelAbbvPlural")]
    public string LabelAbbvPlural
    {
      get
      {
        return Resource.LabelAbbvPlural;
      }
      set
      {
        if (Resource.LabelAbbvPlural != value)
        {
          Resource.LabelAbbvPlural = value;
          DirtyNotifyOfPropertyChange("LabelAbbvPlural");
        }
      }
    }

    [Browsable(false)]
    [LocalizedDisplayName(typeof(EntityDefViewModel), "LabelPlural")]
    [LocalizedDescription(typeof(EntityDefViewModel), "LabelPlural")]
    public string LabelPlural
    {
      get
      {
        return Resource.LabelPlural;
      }
      set
      {
        if (Resource.LabelPlural != value)
        {
          Resource.LabelPlural = value;
          DirtyNotifyOfPropertyChange("LabelPlural");
        }
      }
    }

    [Browsable(false)]
    [LocalizedDisplayName(typeof(EntityDefViewModel), "Description")]
    [LocalizedDescription(typeof(EntityDefViewModel), "Description")]
    public string Description
    {
      get
      {
        return Resource.Description;
      }
      set
      {
        if (Resource.Description != value)
        {
          Resource.Description = value;
          DirtyNotifyOfPropertyChange("Description");
        }
      }
    }

    #endregion

    /// <summary>
    /// Stays null until the resource already has a platform script at construction or
    /// AddPlatformScript creates one. It is never cleared here.
    /// </summary>
    public ScriptSettingsViewModel PlatformScript { get; private set; }

    /// <summary>
    /// Child collection node over Resource.ParentEntityDefs, created in the constructor.
    /// </summary>
    public CollectionViewModel<ParentEntityDefViewModel> ParentEntityDefs { get; private set; }

    public CollectionViewModel<PermissionViewModel> Permissions { get; private set; }

    /// <summary>
    /// Child collection node over Resource.Attributes. Its paste handler is PasteAttribute, which
    /// resolves name clashes.
    /// </summary>
    public CollectionViewModel<EntityDef.Attribute.AttributeViewModel> Attributes { get; private set; }

    /// <summary>
    /// Backing field for Behaviors. Assign through the property so the tree, the resource and the
    /// menu stay consistent.
    /// </summary>
    private BehaviorsViewModel _behaviors;
    public BehaviorsViewModel Behaviors
    {
      get { return _behaviors; }
      // Order matters here. The old node leaves Children, the new node is added and the children
      // are re-sorted. The new node is selected unless the application is still opening, then the
      // resource link is updated. Last, the "Behaviors" menu item is re-queried, so "Add
      // Behaviors" is disabled while a value exists and enabled again after null. First throws if
      // no menu item has that name, so the menu item must exist before this setter runs.
      set
      {
        if (_behaviors != value)
        {
          if (_behaviors != null)
            Children.Remove(_behaviors);

          if (value != null)
          {
            Children.Add(value);
            Sort();
            if (!Shell.ApplicationService.IsAppOpening)
              value.TreeIsSelected = true;
          }

          _behaviors = value;
                    
          // Assigning null here also clears Resource.Behaviors, so removing the node removes the
          // behaviors from the saved definition.
          Resource.Behaviors = value?.Resource;

          DirtyNotifyOfPropertyChange("Behaviors");
          TreeMenuItems.First(m => m?.Name == "Behaviors").RequeryCanExecute();
        }
      }
    }

    /// <summary>
    /// Backing field for Delete. Assign through the property for the same reasons as _behaviors.
    /// </summary>
    private DynamicViewModel<EntityDelete> _delete;
    public DynamicViewModel<EntityDelete> Delete
    {
      get { return _delete; }
      // Mirrors the Behaviors setter: it swaps the child node, re-sorts, selects the node unless
      // the app is opening, links Resource.Delete (null clears it), and re-queries the "Delete"
      // menu item that it finds by name.
      set
      {
        if (_delete != value)
        {
          if (_delete != null)
            Children.Remove(_delete);

          if (value != null)
          {
            Children.Add(value);
            Sort();
            if (!Shell.ApplicationService.IsAppOpening)
              value.TreeIsSelected = true;
          }

          _delete = value;

          Resource.Delete = value?.Resource;

          DirtyNotifyOfPropertyChange("Delete");
          TreeMenuItems.First(m => m?.Name == "Delete").RequeryCanExecute();
        }
      }
    }

    /// <summary>
    /// Hidden from the default grid and edited through its label editor in the general group.
    /// </summary>
    [Browsable(false)]
    [LocalizedDisplayName(typeof(EntityDefViewModel), "DocumentLabel")]
    [LocalizedDescription(typeof(EntityDefViewModel), "DocumentLabel")]
    public string DocumentLabel
    {
      get
      {
        return Resource.DocumentLabel;
      }
      set
      {
        if (Resource.DocumentLabel != value)
        {
          Resource.DocumentLabel = value;
          DirtyNotifyOfPropertyChange("DocumentLabel");
        }
      }
    }

    /// <summary>
    /// Unlike the other labels, this one is browsable and has no label editor in
    /// CreateInspectableObjectBuilder, so it is edited as plain text.
    /// </summary>
    [LocalizedDisplayName(typeof(EntityDefViewModel), "AutomationLabel")]
    [LocalizedDescription(typeof(EntityDefViewModel), "AutomationLabel")]
    public string AutomationLabel
    {
      get
      {
        return Resource.AutomationLabel;
      }
      set
      {
        if (Resource.AutomationLabel != value)
        {
          Resource.AutomationLabel = value;
          DirtyNotifyOfPropertyChange("AutomationLabel");
        }
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Construction order is significant, because the optional child setters below depend on menu
    /// items and collections that are added earlier.
    /// </summary>
    public EntityDefViewModel(alnevan.galnelio.entity.EntityDef entityDef)
      : base(entityDef)
    {
      // These two menu items are added first because the Behaviors and Delete setters, which may
      // run later in this constructor, look them up by Name with First.
      TreeMenuItems.Add
      (
        new TreeItemMenuViewModel()
        {
          Name = "Behaviors",
          Label = "Add Behaviors",
          CanExecuteAction = () => Behaviors == null,
          ExecuteAction = AddBehaviors
        }
      );

      TreeMenuItems.Add
      (
        new TreeItemMenuViewModel()
        {
          Name = "Delete",
          Label = "Add Delete",
          CanExecuteAction = () => Delete == null,
          ExecuteAction = AddDelete
        }
      );

      // Each ParentEntityDef in the resource becomes a ParentEntityDefViewModel through the
      // factory lambda.
      ParentEntityDefs = new ResourceCollectionViewModel<ParentEntityDefViewModel, alnevan.galnelio.entity.ParentEntityDef>("EntityDef.png", Resource.ParentEntityDefs, (e) => new ParentEntityDefViewModel(e))
      {
        DisplayName = "Parent Entity Definitions"
      };
      ParentEntityDefs.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Parent Entity Definition...", ExecuteAction = AddParentEntityDef });
      Children.Add(ParentEntityDefs);
      
      // PasteAttribute is passed as the collection's paste handler, so a pasted attribute goes
      // through the duplicate-name check rather than being added as-is.
      Attributes = new ResourceCollectionViewModel<EntityDef.Attribute.AttributeViewModel, alnevan.galnelio.entity.EntityDefAttribute>("Attribute.png", Resource.Attributes, (a) => new EntityDef.Attribute.AttributeViewModel(a), null, PasteAttribute)
      {
        DisplayName = "Attributes"
      };
      Attributes.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Attribute...", ExecuteAction = AddAttribute });
      Children.Add(Attributes);

      // An existing behaviors or delete resource is restored through its setter, which adds the
      // child node. IsAppOpening decides whether that node also takes tree selection.
      if (Resource.Behaviors != null)
        Behaviors = new BehaviorsViewModel(Resource.Behaviors)
        {
          DisplayName = "Behaviors"
        };

      if (Resource.Delete != null)
        Delete = new DynamicViewModel<EntityDelete>(Resource.Delete);

      Permissions = new ResourceCollectionViewModel<PermissionViewModel, Permission>("Permission.png", Resource.Permissions, (p) => new PermissionViewModel(p))
      {
        DisplayName = "Permissions"
      };
      Permissions.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Permission...", ExecuteAction = AddPermission });
      Children.Add(Permissions);
      
      // A platform script either exists as a child node or is offered through an
      // "AddPlatformScript" menu item. The two are never present together.
      if (Resource.PlatformScript != null)
      {
        PlatformScript = new ScriptSettingsViewModel(Resource.PlatformScript)
        {
          DisplayName = "Platform Script"
        };
        Children.Add(PlatformScript);
      }
      else
        TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = "AddPlatformScript", Label = "Add Platform Script...", ExecuteAction = AddPlatformScript });

      // Removal defers to the parent: the parent's CanRemoveChild decides enablement, and
      // executing it removes this node from the parent's Children.
      TreeMenuItems.Add
      (
        new TreeItemMenuViewModel()
        {
          Name = "Remove",
          Label = "Remove",
          CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
          ExecuteAction = () => ParentViewModel.Children.Remove(this)
        }
      );
    }
    
    #endregion
    
    #region Event Handlers

    /// <summary>
    /// Adds no behavior beyond the base implementation.
    /// </summary>
    protected override void OnInitializeViewModel()
    {
      base.OnInitializeViewModel();
    }

    /// <summary>
    /// Adds no behavior beyond the base implementation.
    /// </summary>
    protected override void OnUninitializeViewModel()
    {
      base.OnUninitializeViewModel();
    }

    /// <summary>
    /// Before the base extension runs, adds this definition's resource to the Resources list of the
    /// nearest parent collection of the EntityDef collection type found by GetParentViewModel.
    /// </summary>
    protected override void Extend()
    {
      GetParentViewModel<ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.entity.EntityDef>, alnevan.galnelio.entity.EntityDef>>().Resources.Add(Resource);

      base.Extend();
    }

    /// <summary>
    /// Adds one label editor per hidden label property. Each editor lists App.LabelList, and its
    /// add action calls App.AddLabel with a callback that assigns the new label to that same
    /// property, so a label created from the editor is applied at once.
    /// </summary>
    protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
      return base.CreateInspectableObjectBuilder()
        .WithCollapsibleGroup(GeneralCategory, g => g
          .WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => Label = l, true), new Converters.CultureLabelConverter()))
          .WithEditor(this, e => e.LabelAbbv, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => LabelAbbv = l, true), new Converters.CultureLabelConverter()))
          .WithEditor(this, e => e.LabelAbbvPlural, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => LabelAbbvPlural = l, true), new Converters.CultureLabelConverter()))
          .WithEditor(this, e => e.LabelPlural, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => LabelPlural = l, true), new Converters.CultureLabelConverter()))
          .WithEditor(this, e => e.Description, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => Description = l, true), new Converters.CultureLabelConverter()))
          .WithEditor(this, e => e.DocumentLabel, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => DocumentLabel = l, true), new Converters.CultureLabelConverter())));
    }

    /// <summary>
    /// When the Behaviors or Delete node leaves Children (for example through its own Remove menu
    /// item), the matching property is set to null. That clears the resource link and re-enables
    /// the add menu item. This runs before the base handler.
    /// </summary>
    protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
      {
        foreach (object removedItem in e.OldItems)
        {
          // Each removed item is checked against the current references, so removing an unrelated
          // child leaves both properties as they are.
          if (removedItem == (object)Behaviors)
            Behaviors = null;

          else if (removedItem == (object)Delete)
            Delete = null;
        }
      }

      base.OnChildrenChanged(e);
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// Creates an empty ScriptSettings, shows it as a child node, and removes the
    /// "AddPlatformScript" menu item so a second script cannot be added. First throws if that menu
    /// item is already gone.
    /// </summary>
    private void AddPlatformScript()
    {
      PlatformScript = new ScriptSettingsViewModel(new alnevan.galnelio.script.ScriptSettings());
      Children.Add(PlatformScript);
      TreeMenuItems.Remove(TreeMenuItems.First(m => m?.Name == "AddPlatformScript"));
    }

    /// <summary>
    /// Prompts for a name whose validator requires IsValidName and no existing attribute of the
    /// same name. For example, with attributes "Code" and "Title", entering "Code" is rejected. A
    /// null or empty result, as on cancel, adds nothing.
    /// </summary>
    private void AddAttribute()
    {
      string name = Shell.ShowInput("New Attribute", "Enter a name for the attribute:", "The name of the attribute is invalid.",
        (n) => Shell.ApplicationService.IsValidName(n) && !Attributes.Any(a => a.Name == n), null, null);

      if (!string.IsNullOrEmpty(name))
        Attributes.Children.Add(new EntityDef.Attribute.AttributeViewModel(new alnevan.galnelio.entity.EntityDefAttribute() { Name = name }));
    }

    /// <summary>
    /// Goes through the Delete setter, which adds the child node, links Resource.Delete and
    /// disables "Add Delete".
    /// </summary>
    private void AddDelete()
    {
      Delete = new DynamicViewModel<EntityDelete>(new EntityDelete());
    }

    /// <summary>
    /// Builds this definition's composite name from App.RootName and Name, then drops it from
    /// App.EntityDefList so the definition is not offered as its own parent. The chosen name is
    /// added only if the dialog was accepted.
    /// </summary>
    private void AddParentEntityDef()
    {
      string entityDefName = alnevan.galnelio.utility.ObjectNameHelper.CreateCompositeObjectName(App.RootName, Name);

      var inputDialog = new PromptSelectionViewModel<string>(App.EntityDefList.Where(ed => ed != entityDefName));
      Shell.ShowInput("New Parent Entity Definition", "Choose a parent entity definition:", "The name of the parent entity definition is invalid.", null, inputDialog, null);
      if (inputDialog.Accepted)
        ParentEntityDefs.Children.Add(new ParentEntityDefViewModel(new alnevan.galnelio.entity.ParentEntityDef() { Name = inputDialog.SelectedItem }));
    }

    /// <summary>
    /// Goes through the Behaviors setter, which adds the child node, links Resource.Behaviors and
    /// disables "Add Behaviors".
    /// </summary>
    private void AddBehaviors()
    {
      Behaviors = new BehaviorsViewModel(new Behaviors("Behaviors"))
      {
        DisplayName = "Behaviors"
      };
    }

    /// <summary>
    /// The validator checks only IsValidName. An empty or null result adds no permission.
    /// </summary>
    private void AddPermission()
    {
      string name = Shell.ShowInput("New Permission", "Enter a name for the permission:", "The name of the permission is invalid.",
        (n) => Shell.ApplicationService.IsValidName(n), null, null);

      if (!string.IsNullOrEmpty(name))
        Permissions.Children.Add(new PermissionViewModel(new Permission() { Name = name }));
    }

    /// <summary>
    /// The incoming view model is cast directly to AttributeViewModel. When its name clashes, the
    /// user is prompted with the old name prefilled, and the new name must be valid, different from
    /// the old name and unused. For example, pasting "Code" beside an existing "Code" requires
    /// something like "Code2". Cancelling drops the paste.
    /// </summary>
    private void PasteAttribute(ICloneableViewModel viewModel)
    {
      EntityDef.Attribute.AttributeViewModel attribute = (EntityDef.Attribute.AttributeViewModel)viewModel;
      if (Attributes.Any(a => a.Name == attribute.Name))
      {
        string name = Shell.ShowInput("Paste Attribute", "Enter a new name for the attribute:", "The name of the attribute is invalid.",
          (n) => Shell.ApplicationService.IsValidName(n) && attribute.Name != n && !Attributes.Any(a => a.Name == n), null, attribute.Name);

        if (!string.IsNullOrEmpty(name))
        {
          // The pasted attribute is renamed before it is added, so the collection never holds two
          // attributes with the same name from this path.
          attribute.Name = name;
          Attributes.Children.Add(attribute);
        }
      }
      else
        Attributes.Children.Add(attribute);
    }

    /// <summary>
    /// Returns a new view model around a new EntityDef built from Resource by the EntityDef
    /// constructor that takes an existing definition.
    /// </summary>
    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
      return new EntityDefViewModel(new alnevan.galnelio.entity.EntityDef(Resource));
    }

    /// <summary>
    /// Yields exactly one name, this definition's composite name built from App.Name and Name.
    /// AddParentEntityDef builds its composite name from App.RootName instead.
    /// </summary>
    IEnumerable<string> IProvideEntityDefsViewModel.ProvideEntityDefs()
    {
      yield return alnevan.galnelio.utility.ObjectNameHelper.CreateCompositeObjectName(App.Name, Name);
    }

    #endregion
  }
}
