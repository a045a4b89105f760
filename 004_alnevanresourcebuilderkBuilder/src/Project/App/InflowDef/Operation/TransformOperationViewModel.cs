/*
 * Edits one transform operation of an inflow definition through the tree and the inspector. Each
 * scalar property writes straight through to the wrapped TransformOperation and reports a change
 * only when the value differs. Two kinds of child node hang off the operation. The first is an
 * optional data source attribute resolution script, which is kept in step with the resource, with
 * Children and with an "Add" menu entry. The second is a Target Attributes collection that wraps
 * the resource's list. The constructor registers the script menu entry before it restores an
 * existing script, because the script setter looks that entry up.
 */
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.entity;
using alnevan.galnelio.inflow;
using alnevan.galnelio.inflow.operation;
using alnevan.galnelio.script;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation;

public class TransformOperationViewModel : OperationViewModel
{
    /// <summary>
    /// Backing field for the script child; the property setter keeps it in step with
    /// Resource.DataSourceAttributeResolutionScript and with membership in Children.
    /// </summary>
    private ScriptSettingsViewModel _dataSourceAttributeResolutionScript;

    /// <summary>
    /// Narrows the base resource to TransformOperation; the constructor only accepts that type, so
    /// the cast holds for instances built here.
    /// </summary>
    public TransformOperation Resource => (TransformOperation)base.Resource;

    public override Uri IconSource => ImageSourceHelper.GetResource("TransformOperation.png");

    public override bool CanOpen => false;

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

    /// <summary>
    /// Browsable(false) keeps EntityDef out of the plain property listing;
    /// CreateInspectableObjectBuilder exposes it instead as a combo box of entity definitions.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Entity Definition")]
    public string EntityDef
    {
        get => Resource.EntityDef;
        set
        {
            if (Resource.EntityDef != value)
            {
                Resource.EntityDef = value;
                DirtyNotifyOfPropertyChange(nameof(EntityDef));
            }
        }
    }

    [DisplayName("Match Existing By")]
    public MatchExistingBy MatchExistingBy
    {
        get => Resource.MatchExistingBy;
        set
        {
            if (Resource.MatchExistingBy != value)
            {
                Resource.MatchExistingBy = value;
                DirtyNotifyOfPropertyChange(nameof(MatchExistingBy));
            }
        }
    }

    [DisplayName("Existing Source Attribute")]
    public string ExistingSourceAttribute
    {
        get => Resource.ExistingSourceAttribute;
        set
        {
            if (Resource.ExistingSourceAttribute != value)
            {
                Resource.ExistingSourceAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(ExistingSourceAttribute));
            }
        }
    }

    [DisplayName("Existing Target Attribute")]
    public string ExistingTargetAttribute
    {
        get => Resource.ExistingTargetAttribute;
        set
        {
            if (Resource.ExistingTargetAttribute != value)
            {
                Resource.ExistingTargetAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(ExistingTargetAttribute));
            }
        }
    }

    [DisplayName("Update If Existing")]
    public bool UpdateIfExisting
    {
        get => Resource.UpdateIfExisting;
        set
        {
            if (Resource.UpdateIfExisting != value)
            {
                Resource.UpdateIfExisting = value;
                DirtyNotifyOfPropertyChange(nameof(UpdateIfExisting));
            }
        }
    }

    /// <summary>
    /// Hidden in the same way as EntityDef and exposed through a combo box that also offers an
    /// empty choice.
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

    [DisplayName("Data Source Attribute Name")]
    public string DataSourceAttributeName
    {
        get => Resource.DataSourceAttributeName;
        set
        {
            if (Resource.DataSourceAttributeName != value)
            {
                Resource.DataSourceAttributeName = value;
                DirtyNotifyOfPropertyChange(nameof(DataSourceAttributeName));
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

    [DisplayName("Data Source Attribute Resolution")]
    public DataSourceAttributeResolution DataSourceAttributeResolution
    {
        get => Resource.DataSourceAttributeResolution;
        set
        {
            if (Resource.DataSourceAttributeResolution != value)
            {
                Resource.DataSourceAttributeResolution = value;
                DirtyNotifyOfPropertyChange(nameof(DataSourceAttributeResolution));
            }
        }
    }

    [DisplayName("Parent Attribute")]
    public string ParentAttribute
    {
        get => Resource.ParentAttribute;
        set
        {
            if (Resource.ParentAttribute != value)
            {
                Resource.ParentAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(ParentAttribute));
            }
        }
    }

    [DisplayName("Child Attribute")]
    public string ChildAttribute
    {
        get => Resource.ChildAttribute;
        set
        {
            if (Resource.ChildAttribute != value)
            {
                Resource.ChildAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(ChildAttribute));
            }
        }
    }

    [DisplayName("Key Attribute")]
    public string KeyAttribute
    {
        get => Resource.KeyAttribute;
        set
        {
            if (Resource.KeyAttribute != value)
            {
                Resource.KeyAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(KeyAttribute));
            }
        }
    }

    [DisplayName("Parent Key Attribute")]
    public string ParentKeyAttribute
    {
        get => Resource.ParentKeyAttribute;
        set
        {
            if (Resource.ParentKeyAttribute != value)
            {
                Resource.ParentKeyAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(ParentKeyAttribute));
            }
        }
    }

    /// <summary>
    /// Replacing the script swaps the tree child. The old node is removed from Children and the new
    /// one is added. Children is then re-sorted, and the new node is selected unless IsAppOpening
    /// is true. Null clears both the child and the resource's script.
    /// </summary>
    public ScriptSettingsViewModel DataSourceAttributeResolutionScript
    {
        get => _dataSourceAttributeResolutionScript;
        set
        {
            if (_dataSourceAttributeResolutionScript != value)
            {
                if (_dataSourceAttributeResolutionScript is not null)
                {
                    Children.Remove(_dataSourceAttributeResolutionScript);
                }
                if (value is not null)
                {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                    {
                        value.TreeIsSelected = true;
                    }
                }
                _dataSourceAttributeResolutionScript = value;
                // value?.Resource stores null on the resource when the script is cleared, so the
                // operation itself loses the script too.
                Resource.DataSourceAttributeResolutionScript = value?.Resource;
                DirtyNotifyOfPropertyChange(nameof(DataSourceAttributeResolutionScript));
                // Re-evaluates the Add menu entry, which can execute only while no script is set.
                // First throws InvalidOperationException if that entry was never registered, which
                // is why the constructor adds it before assigning this property.
                TreeMenuItems.First(m => m?.Name == nameof(DataSourceAttributeResolutionScript)).RequeryCanExecute();
            }
        }
    }

    public CollectionViewModel<TransformTargetAttributeViewModel> TargetAttributes { get; private set; }

    public TransformOperationViewModel(TransformOperation transformOperation)
        : base(transformOperation)
    {
        // Must be registered before the script is restored below, because the setter's
        // TreeMenuItems.First lookup needs this entry to exist.
        TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Name = nameof(DataSourceAttributeResolutionScript),
            Label = "Add Data Source Attribute Resolution Script",
            CanExecuteAction = () => DataSourceAttributeResolutionScript is null,
            ExecuteAction = AddDataSourceAttributeResolutionScript
        });

        // Rebuilds the child node for a script already present on the loaded resource, with the
        // same display name that AddDataSourceAttributeResolutionScript uses.
        if (Resource.DataSourceAttributeResolutionScript is not null)
        {
            DataSourceAttributeResolutionScript = new(Resource.DataSourceAttributeResolutionScript)
            {
                DisplayName = "Data Source Attribute Resolution Script"
            };
        }

        // A missing list becomes an empty one, so the collection view model wraps a real list that
        // the resource itself holds.
        if (Resource.TargetAttributes is null)
        {
            Resource.TargetAttributes = [];
        }

        // The factory lambda turns each TransformTargetAttribute in the list into its view model,
        // and Attribute.png sets the collection node's icon.
        TargetAttributes = new ResourceCollectionViewModel<TransformTargetAttributeViewModel, TransformTargetAttribute>(
            "Attribute.png",
            Resource.TargetAttributes,
            (TransformTargetAttribute a) => new TransformTargetAttributeViewModel(a)
        )
        {
            DisplayName = "Target Attributes"
        };
        TargetAttributes.TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Label = "Add Target Attribute",
            ExecuteAction = AddTargetAttribute
        });

        Children.Add(TargetAttributes);
    }

    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// When the script node leaves Children by any route other than the setter, clearing the
    /// property here also drops the script from the resource and re-enables the Add menu entry.
    /// </summary>
    protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
    {
        if (e.Action == NotifyCollectionChangedAction.Remove)
        {
            // For a Remove action OldItems holds the removed nodes; only the script child needs
            // handling, and every change is passed on to the base afterwards.
            foreach (var c in e.OldItems!)
            {
                if (c == DataSourceAttributeResolutionScript)
                {
                    DataSourceAttributeResolutionScript = null;
                }
            }
        }
        base.OnChildrenChanged(e);
    }

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        // Both lists are handed over as delegates rather than fixed lists. Only the data source
        // combo box includes an empty choice, so EntityDef offers just the known definitions.
        return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(
            GeneralCategory,
            (CollapsibleGroupBuilder g) => g
                .WithEditor(
                    this,
                    a => a.DataSource,
                    new ComboBoxEditorViewModel<string, IEnumerable<string>>(
                            App,
                            () => App.LegacyDataSourceList)
                        .IncludeEmpty())
                 .WithEditor(
                     this,
                     a => a.EntityDef,
                     new ComboBoxEditorViewModel<string, IEnumerable<string>>(
                         App,
                         () => App.EntityDefList))
        );
    }

    /// <summary>
    /// Creates an empty ScriptSettings and lets the property setter handle the tree, the resource
    /// and the menu bookkeeping.
    /// </summary>
    private void AddDataSourceAttributeResolutionScript()
    {
        DataSourceAttributeResolutionScript = new ScriptSettingsViewModel(new ScriptSettings())
        {
            DisplayName = "Data Source Attribute Resolution Script"
        };
    }

    private void AddTargetAttribute()
    {
        // ShowInput validates the entry with IsValidName; a null or empty result adds nothing.
        var n = Shell.ShowInput(
            "New Attribute",
            "Enter a name for the attribute:",
            "The name of the attribute is invalid.",
            n => Shell.ApplicationService.IsValidName(n));

        if (!string.IsNullOrEmpty(n))
        {
            // A new attribute starts with only its name and DataType set to String.
            TargetAttributes.Children.Add(new TransformTargetAttributeViewModel(
                new TransformTargetAttribute
                {
                    Name = n,
                    DataType = EntityAttributeDataType.String
                }));
        }
    }
}
