/*
 * Wraps an entity-view resource for the project tree and inspector. Each simple property reads and
 * writes a field on Resource, and a setter raises a dirty change notice only when the value really
 * changes. The constructor builds two child collections, Reports and Where, over the resource's
 * own lists, and each gets an "Add" menu entry. OnInitializeViewModel adds a Remove entry that
 * defers to the parent. The inspector gets a combo box for the entity definition that is filled
 * from the app's list of definitions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityView;

public class EntityViewViewModel : ResourceViewModel<alnevan.galnelio.entity.EntityView>, Core.ICloneableViewModel
{
    public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("EntityView.png");

    public override bool CanOpen => false;

    public override string Name
    {
        get
        {
            return Resource.Name;
        }
        set
        {
            // Assigning the current name is a no-op, so nothing is validated, renamed or marked
            // dirty.
            if (Resource.Name != value)
            {
                // The check comes before any write, so an invalid name throws and leaves
                // Resource.Name and DisplayName unchanged.
                if (!Core.ViewModel.Shell.ApplicationService.IsValidName(value))
                {
                    throw new Exception("Invalid Name");
                }
                Resource.Name = value;
                // DisplayName is kept equal to the name so the tree label follows a rename.
                DisplayName = value;
                DirtyNotifyOfPropertyChange("Name");
            }
        }
    }

    public string Ref
    {
        get
        {
            return Resource.Ref;
        }
        set
        {
            if (Resource.Ref != value)
            {
                Resource.Ref = value;
                DirtyNotifyOfPropertyChange("Ref");
            }
        }
    }

    /// <summary>
    /// The property is left out of the default reflected editors; CreateInspectableObjectBuilder
    /// attaches its combo box editor explicitly.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Entity Definition")]
    public string EntityDef
    {
        get
        {
            return Resource.EntityDef;
        }
        set
        {
            if (Resource.EntityDef != value)
            {
                Resource.EntityDef = value;
                DirtyNotifyOfPropertyChange("EntityDef");
            }
        }
    }

    [DisplayName("Entity Path")]
    public string EntityPath
    {
        get
        {
            return Resource.EntityPath;
        }
        set
        {
            if (Resource.EntityPath != value)
            {
                Resource.EntityPath = value;
                DirtyNotifyOfPropertyChange("EntityPath");
            }
        }
    }

    public string View
    {
        get
        {
            return Resource.View;
        }
        set
        {
            if (Resource.View != value)
            {
                Resource.View = value;
                DirtyNotifyOfPropertyChange("View");
            }
        }
    }

    public string Type
    {
        get
        {
            return Resource.Type;
        }
        set
        {
            if (Resource.Type != value)
            {
                Resource.Type = value;
                DirtyNotifyOfPropertyChange("Type");
            }
        }
    }

    [DisplayName("Is Default")]
    public bool IsDefault
    {
        get
        {
            return Resource.IsDefault;
        }
        set
        {
            if (Resource.IsDefault != value)
            {
                Resource.IsDefault = value;
                DirtyNotifyOfPropertyChange("IsDefault");
            }
        }
    }

    public Core.CollectionViewModel<EntityViewReport.EntityViewReportViewModel> Reports { get; private set; }
    public Core.CollectionViewModel<Shared.Conditional.ConditionalViewModel> Where { get; private set; }

    /// <summary>
    /// Both collections wrap lists owned by Resource and use the factory lambda to build one child
    /// view model per item, so adding to Children is how a new report or conditional reaches the
    /// resource.
    /// </summary>
    public EntityViewViewModel(alnevan.galnelio.entity.EntityView entityView) : base(entityView)
    {
        Reports = new Core.ResourceCollectionViewModel<EntityViewReport.EntityViewReportViewModel, alnevan.galnelio.entity.EntityViewReport>("Report.png", Resource.Reports, r => new EntityViewReport.EntityViewReportViewModel(r)) { DisplayName = "Reports" };
        Reports.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Report...", ExecuteAction = AddReport });
        Children.Add(Reports);
        // IsSortedCollection is false, so conditionals appear in list order rather than being
        // re-sorted.
        Where = new Core.ResourceCollectionViewModel<Shared.Conditional.ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", Resource.Where, c => new Shared.Conditional.ConditionalViewModel(c)) { DisplayName = "Where", IsSortedCollection = false };
        Where.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Conditional...", ExecuteAction = AddWhere });
        Children.Add(Where);
    }
    protected override void OnInitializeViewModel()
    {
        // Removal asks the parent through CanRemoveChild whether this child may go, so
        // ParentViewModel must be set before the menu is used.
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

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {

        base.OnUninitializeViewModel();
    }

    protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g =>
        {
            // IncludeEmpty adds a blank choice to the combo box, which lets EntityDef be cleared
            // as well as picked from App.EntityDefList.
            return g.WithEditor(this, a => a.EntityDef, new Inspectors.ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty());
        });
    }
    private void AddWhere()
    {
        // ShowInput checks each typed name with IsValidName; a cancelled or empty result adds
        // nothing.
        string name = Core.ViewModel.Shell.ShowInput("New Conditional", "Enter a name for the conditional:", "The name of the conditional is invalid.",
            (n) => { return Core.ViewModel.Shell.ApplicationService.IsValidName(n); });
        if (!string.IsNullOrEmpty(name))
        {
            Where.Children.Add(new Shared.Conditional.ConditionalViewModel(new alnevan.galnelio.condition.Conditional() { Name = name }));
        }
    }
    private void AddReport()
    {
        // Reports need no name, so a blank EntityViewReport is added straight away.
        Reports.Children.Add(new EntityViewReport.EntityViewReportViewModel(new alnevan.galnelio.entity.EntityViewReport()));
    }
    Core.ViewModel Core.ICloneableViewModel.Clone(Core.ViewModel parent)
    {
        // The copy constructor builds a new EntityView from the current resource, and the new view
        // model rebuilds its Reports and Where children from that copy.
        return new EntityViewViewModel(new alnevan.galnelio.entity.EntityView(this.Resource));
    }
}
