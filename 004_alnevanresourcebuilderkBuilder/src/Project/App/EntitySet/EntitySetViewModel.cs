/*
 * Presents an EntitySet resource as a tree node with two child collections, Entities and Removed,
 * each mapping one of the set's entity lists to EntityViewModels. Both collections are unsorted,
 * pass null for every callback after the factory, and offer a menu item that adds a blank Entity.
 * Properties write to the resource only on change and report through DirtyNotifyOfPropertyChange.
 * PartitionName is edited through a combo box that is shown only when the set sits under a
 * collection of entity sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.EntitySet.Entity;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntitySet
{
  public class EntitySetViewModel : ResourceViewModel<alnevan.galnelio.entity.EntitySet>, ICloneableViewModel
  {
    protected override void OnInitializeViewModel()
    {
      base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
      base.OnUninitializeViewModel();
    }

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
      return base.CreateInspectableObjectBuilder()
        .WithCollapsibleGroup(
          GeneralCategory,
          a => a
            .WithEditor(this, c => c.PartitionName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(
              this,
              () => PartitionNameList, null).IncludeEmpty().WithVisibilityConditional(() => ParentViewModel is CollectionViewModel<EntitySetViewModel>)
            )
        );
    }
    
    [BrowsableAttribute(false)]
    public override string Name { get { return null; } set { } }

    public override Uri IconSource { get { return ImageSourceHelper.GetResource("EntitySet.png"); } }

    public override bool CanOpen { get { return false; } }    
        
    [DisplayName("Install Scope")]
    public bool InstallScope
    {
      get { return this.Resource.InstallScope; }
      set
      {
        if (this.Resource.InstallScope != value)
        {
          this.Resource.InstallScope = value;

          DirtyNotifyOfPropertyChange("InstallScope");
        }
      }
    }

    /// <summary>
    /// Hidden from the default listing and edited instead through the conditional combo box above.
    /// </summary>
    [BrowsableAttribute(false)]
    [DisplayName("Partition Name")]
    public string PartitionName
    {
      get { return this.Resource.PartitionName; }
      set
      {
        if (this.Resource.PartitionName != value)
        {
          this.Resource.PartitionName = value;

          DirtyNotifyOfPropertyChange("PartitionName");
        }
      }
    }

    public CollectionViewModel<IResourceViewModel<alnevan.galnelio.entity.Entity>> Entities {get; private set;}    
    public CollectionViewModel<IResourceViewModel<alnevan.galnelio.entity.Entity>> Removed { get; private set; }

    public IEnumerable<string> PartitionNameList
    {
      // Builds a new one-element sequence on each read, so the single choice is "Domain"; OrderBy
      // over one item leaves it unchanged.
      get { return new string[]{"Domain"}.OrderBy(s => s); }
    }

    public EntitySetViewModel(alnevan.galnelio.entity.EntitySet entitySet)
      : base(entitySet)
    {
      this.Entities = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.entity.Entity>, alnevan.galnelio.entity.Entity>(
        "Entity.png",
        entitySet.Entities,
        e => new Entity.EntityViewModel(e),
        null,
        null, null, null)
      {
        DisplayName = "Entities",
        IsSortedCollection = false
      };
      this.Entities.TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Add Entity...",
        ExecuteAction = AddEntity
      });
      this.Children.Add(this.Entities);

      this.Removed = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.entity.Entity>, alnevan.galnelio.entity.Entity>(
        "Entity.png",
        entitySet.Removed,
        e => new Entity.EntityViewModel(e),
        null,
        null, null, null)
      {
        DisplayName = "Removed",
        IsSortedCollection = false
      };
      // The menu label reads "Add Remove...", matching the AddRemove method it calls.
      this.Removed.TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Add Remove...",
        ExecuteAction = AddRemove
      });
      this.Children.Add(this.Removed);

      // Removal of the whole set is allowed only if the parent agrees, and it detaches the node
      // from the parent's Children.
      this.TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Name = "Remove",
        Label = "Remove",
        CanExecuteAction = () => this.ParentViewModel.CanRemoveChild(this),
        ExecuteAction = () => this.ParentViewModel.Children.Remove(this)
      });
    }

    private void AddEntity()
    {
      // No prompt is shown here; a default Entity is wrapped and added to the Entities node.
      Entities.Children.Add(new Entity.EntityViewModel(new alnevan.galnelio.entity.Entity()));
    }

    private void AddRemove()
    {
      // Same as AddEntity, but the blank entity goes into the Removed collection.
      this.Removed.Children.Add(new Entity.EntityViewModel(new alnevan.galnelio.entity.Entity()));
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
      // The parent argument is unused; the copy is a new EntitySet built from this resource, and
      // the constructor rebuilds both child collections for it.
      return new EntitySetViewModel(new alnevan.galnelio.entity.EntitySet(this.Resource, false));
    }
  }
}
