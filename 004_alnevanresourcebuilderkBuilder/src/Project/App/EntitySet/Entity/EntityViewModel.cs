/*
 * Wraps an Entity resource as a tree node with inspector-editable properties and an Attributes
 * child collection. Each property setter writes through to the resource only when the value
 * differs, then reports the change through DirtyNotifyOfPropertyChange. The constructor builds the
 * Attributes collection, whose add and remove callbacks keep the resource's attribute list in
 * step. During construction it tracks ClientIds in a ReentrancyContext, so an entity nested inside
 * one with the same ClientId is rejected. OnInitializeViewModel adds the context-menu items, and
 * AddAttribute uses a prompt to create new attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.EntitySet.Entity.Attribute;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntitySet.Entity
{
  public class EntityViewModel : ResourceViewModel<alnevan.galnelio.entity.Entity>, ICloneableViewModel
  {
    protected override void OnInitializeViewModel()
    {
      // The item goes on the Attributes node's own menu, so adding is offered on the collection,
      // not on the entity.
      this.Attributes.TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Add Attribute...",
        ExecuteAction = AddAttribute
      });

      this.TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Move Up",
        ExecuteAction = MoveUp,
        CanExecuteAction = CanMoveUp
      });

      this.TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Move Down",
        ExecuteAction = MoveDown,
        CanExecuteAction = CanMoveDown
      });

      // A null entry sits in the menu list between the move items and Remove.
      this.TreeMenuItems.Add(null);

      this.TreeMenuItems.Add(new TreeItemMenuViewModel()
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

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
      // Adds an Entity Definition combo box to the General group; its choices come from
      // App.EntityDefList through a delegate, not from a list copied here.
      return base.CreateInspectableObjectBuilder()
        .WithCollapsibleGroup(
          GeneralCategory,
          a => a
            .WithEditor(this, c => c.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(
              this.App,
              () => this.App.EntityDefList, null)
            )
        );
    }

    [BrowsableAttribute(false)]
    public override string Name { get { return null; } set { } }

    /// <summary>
    /// Browsable(false) keeps this out of the default property listing; it is shown through the
    /// combo box editor in CreateInspectableObjectBuilder instead.
    /// </summary>
    [BrowsableAttribute(false)]
    [DisplayName("Entity Definition")]
    public string EntityDef
    {
      get { return this.Resource.EntityDef; }
      set
      {
        if (this.Resource.EntityDef != value)
        {
          this.Resource.EntityDef = value;
          // Reassigned from the new definition so that the DisplayName setter rebuilds the
          // ClientId suffix.
          this.DisplayName = value;

          DirtyNotifyOfPropertyChange("EntityDef");
        }
      }
    }
    
    [DisplayName("Entity Type")]
    public EntityType EntityType
    {
      get { return this.Resource.EntityType; }
      set
      {
        if (this.Resource.EntityType != value)
        {
          this.Resource.EntityType = value;

          DirtyNotifyOfPropertyChange("EntityType");
        }
      }
    }
    
    [DisplayName("Client Identifier")]
    public string ClientId
    {
      get { return this.Resource.ClientId; }
      set
      {
        if (this.Resource.ClientId != value)
        {
          this.Resource.ClientId = value;
          // DisplayName is reset from EntityDef, not from itself, because the getter returns the
          // already suffixed text; for EntityDef "Player" and ClientId "p1" this gives "Player
          // (p1)".
          this.DisplayName = this.EntityDef;

          DirtyNotifyOfPropertyChange("ClientId");
        }
      }
    }

    [DisplayName("Reference Identifier")]
    public int ReferenceId
    {
      get { return this.Resource.ReferenceId; }
      set
      {
        if (this.Resource.ReferenceId != value)
        {
          this.Resource.ReferenceId = value;

          DirtyNotifyOfPropertyChange("ReferenceId");
        }
      }
    }

    public override Uri IconSource { get { return ImageSourceHelper.GetResource("Entity.png"); } }

    public override bool CanOpen { get { return false; } }

    public override string DisplayName
    {
      get
      {
        return base.DisplayName;
      }
      // Cases: ClientId "p1" with value "Player" gives "Player (p1)"; ClientId "p1" with an empty
      // value gives "(p1)"; an empty ClientId leaves the value as given.
      set
      {
        if (!string.IsNullOrEmpty(this.ClientId))
        {
          if (!string.IsNullOrEmpty(value))
          {
            base.DisplayName = value + " (" + this.ClientId + ")";
          }
          else
          {
            base.DisplayName = "(" + this.ClientId + ")";
          }
        }
        else
        {
          base.DisplayName = value;
        }
      }
    }

    [DisplayName("Hub Path")]
    public string HubPath
    {
      // Read and written through the resource's HubPath methods, not a property; the comparison
      // stops unchanged writes from raising a notification.
      get { return this.Resource.HubPath(); }
      set
      {
        if (this.Resource.HubPath() != value)
        {
          this.Resource.HubPath(value);
          DirtyNotifyOfPropertyChange("HubPath");
        }
      }
    }

    public CollectionViewModel<AttributeViewModel> Attributes { get; private set; }

    public EntityViewModel(alnevan.galnelio.entity.Entity entity)
      : base(entity)
    {
      // Set first, from the resource that base received, so the title already carries any ClientId
      // suffix.
      this.DisplayName = this.EntityDef;
      using (ReentrancyContext<string> rc = ReentrancyContext<string>.GetReentrancyContext())
      {
        // A ClientId still present in the context means an entity with that id is being built
        // further up the chain, so construction stops with an exception.
        if (!rc.Items.Contains(entity.ClientId))
        {
          rc.Items.Add(entity.ClientId);
        }
        else
        {
          throw new Exception("Application Definition has invalid recursive entity with ClientId: " + entity.ClientId + ".");
        }

        // One AttributeViewModel is made per existing attribute. The add callback ignores the
        // index i and appends through AddAttribute, and removal goes by attribute Name.
        this.Attributes = new ResourceCollectionViewModel<AttributeViewModel, alnevan.galnelio.entity.EntityAttribute>(
          "Attribute.png",
          this.Resource.Attributes,
          a => new AttributeViewModel(a),
          null,
          null,
          (a, i) => { this.Resource.AddAttribute(a); },
          a => { this.Resource.RemoveAttribute(a.Name); })
        {
          DisplayName = "Attributes"
        };
        this.Children.Add(this.Attributes);
        // The id is released once the children are built, so only entities built inside this one
        // are checked against it; a later sibling or clone with the same ClientId is not rejected.
        rc.Items.Remove(entity.ClientId);
      }
    }

    private void AddAttribute()
    {
      AttributePromptViewModel viewModel = new AttributePromptViewModel();
      // The prompt reports acceptance through viewModel.Accepted, not through the returned string;
      // the entered text becomes the name, and the data type defaults to String unless the user
      // changes it.
      string input = ViewModel.Shell.ShowInput("New Attribute", "Enter a name for the attribute:", "The name of the attribute is required.", null, viewModel);
      if (viewModel.Accepted)
      {
        this.Attributes.Children.Add(new AttributeViewModel(new alnevan.galnelio.entity.EntityAttribute()
        { 
          Name = input,
          DataType = viewModel.SelectedDataType
        }));
      }
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
      // The parent argument is unused. The copy wraps a new Entity built from this resource and
      // gets a fresh view-model tree, including its own Attributes.
      return new EntityViewModel(new alnevan.galnelio.entity.Entity(this.Resource, false));
    }
  }
}
