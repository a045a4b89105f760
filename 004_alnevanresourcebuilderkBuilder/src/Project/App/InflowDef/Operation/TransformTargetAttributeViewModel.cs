/*
 * Wraps one TransformTargetAttribute for the tree and the inspector. Each property writes straight
 * through to the resource and reports a change only when the new value differs. Renames are
 * validated before they apply and are copied into DisplayName. Initialization adds a Remove menu
 * entry that defers to the parent node. The inspector shows DataSource as a combo box of legacy
 * data sources with an empty choice, and cloning copies the resource into a fresh view model.
 */
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.entity;
using alnevan.galnelio.inflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation;

public class TransformTargetAttributeViewModel : ResourceViewModel<TransformTargetAttribute>, ICloneableViewModel
{
    /// <summary>
    /// Assigning the same value does nothing. An invalid name throws before the resource or
    /// DisplayName is touched, so a failed rename changes nothing.
    /// </summary>
    public override string Name
    {
        get => Resource.Name;
        set
        {
            if (Resource.Name != value)
            {
                if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                {
                    throw new Exception("Invalid Name");
                }
                Resource.Name = value;
                DisplayName = value;
                DirtyNotifyOfPropertyChange(nameof(Name));
            }
        }
    }

    public override Uri IconSource => ImageSourceHelper.GetResource("Attribute.png");

    public override bool CanOpen => false;

    [DisplayName("Source Attribute")]
    public string SourceAttribute
    {
        get => Resource.SourceAttribute;
        set
        {
            if (Resource.SourceAttribute != value)
            {
                Resource.SourceAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(SourceAttribute));
            }
        }
    }

    /// <summary>
    /// New attributes created by the owning operation's AddTargetAttribute start at
    /// EntityAttributeDataType.String.
    /// </summary>
    [DisplayName("Data Type")]
    public EntityAttributeDataType DataType
    {
        get => Resource.DataType;
        set
        {
            if (Resource.DataType != value)
            {
                Resource.DataType = value;
                DirtyNotifyOfPropertyChange(nameof(DataType));
            }
        }
    }

    [DisplayName("Entity Definition Attribute Label")]
    public string EntityDefAttributeLabel
    {
        get => Resource.EntityDefAttributeLabel;
        set
        {
            if (Resource.EntityDefAttributeLabel != value)
            {
                Resource.EntityDefAttributeLabel = value;
                DirtyNotifyOfPropertyChange(nameof(EntityDefAttributeLabel));
            }
        }
    }

    [DisplayName("Entity Definition Attribute Description")]
    public string EntityDefAttributeDescription
    {
        get => Resource.EntityDefAttributeDescription;
        set
        {
            if (Resource.EntityDefAttributeDescription != value)
            {
                Resource.EntityDefAttributeDescription = value;
                DirtyNotifyOfPropertyChange(nameof(EntityDefAttributeDescription));
            }
        }
    }

    [DisplayName("Resolvement Type")]
    public TargetAttributeResolvementType ResolvementType
    {
        get => Resource.ResolvementType;
        set
        {
            if (Resource.ResolvementType != value)
            {
                Resource.ResolvementType = value;
                DirtyNotifyOfPropertyChange(nameof(ResolvementType));
            }
        }
    }

    /// <summary>
    /// Browsable(false) keeps DataSource out of the plain property listing;
    /// CreateInspectableObjectBuilder exposes it as a combo box instead.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Data Source")]
    public string DataSource
    {
        get => Resource.DataSource;
        set
        {
            if (Resource.DataSource != value)
            {
                Resource.DataSource = value;
                DirtyNotifyOfPropertyChange(nameof(DataSource));
            }
        }
    }

    [DisplayName("Data Source Parameter")]
    public string DataSourceParameter
    {
        get => Resource.DataSourceParameter;
        set
        {
            if (Resource.DataSourceParameter != value)
            {
                Resource.DataSourceParameter = value;
                DirtyNotifyOfPropertyChange(nameof(DataSourceParameter));
            }
        }
    }

    public string Source
    {
        get => Resource.Source;
        set
        {
            if (Resource.Source != value)
            {
                Resource.Source = value;
                DirtyNotifyOfPropertyChange(nameof(Source));
            }
        }
    }

    public string Notes
    {
        get => Resource.Notes;
        set
        {
            if (Resource.Notes != value)
            {
                Resource.Notes = value;
                DirtyNotifyOfPropertyChange(nameof(Notes));
            }
        }
    }

    [DisplayName("Working Set")]
    public string WorkingSet
    {
        get => Resource.WorkingSet;
        set
        {
            if (Resource.WorkingSet != value)
            {
                Resource.WorkingSet = value;
                DirtyNotifyOfPropertyChange(nameof(WorkingSet));
            }
        }
    }

    public TransformTargetAttributeViewModel(TransformTargetAttribute transformTargetAttribute)
        : base(transformTargetAttribute)
    {
    }

    /// <summary>
    /// The Remove entry asks the parent whether removal is allowed and then removes this node from
    /// the parent's Children. The entry is added before the base initialization runs.
    /// </summary>
    protected override void OnInitializeViewModel()
    {
        TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () => ParentViewModel.Children.Remove(this)
        });

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        // The legacy data source list is passed as a delegate rather than a fixed list, and
        // IncludeEmpty adds an empty choice so DataSource can be left unset.
        return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(
            GeneralCategory,
            (CollapsibleGroupBuilder g) => g
                .WithEditor(
                    this,
                    a => a.DataSource,
                     new ComboBoxEditorViewModel<string, IEnumerable<string>>(
                         App,
                         () => App.LegacyDataSourceList)
                        .IncludeEmpty()));
    }

    /// <summary>
    /// The parent argument is unused. The clone wraps a new TransformTargetAttribute constructed
    /// from the current one, so edits to the copy go to a separate resource object.
    /// </summary>
    ViewModel ICloneableViewModel.Clone(ViewModel parent) =>
        new TransformTargetAttributeViewModel(new TransformTargetAttribute(Resource));
}
