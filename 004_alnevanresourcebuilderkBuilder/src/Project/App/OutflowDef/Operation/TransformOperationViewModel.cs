/*
 * Concrete view model for a transform operation, layering the entity definition, transform type,
 * reference and partition-parent flags and the entity-source fields onto the shared operation
 * base. The constructor makes sure the resource's Attributes and Where lists exist, wraps each in
 * a resource collection view model whose items are built per element, gives each collection an Add
 * menu item, and adds both collections to Children. Adding goes through a name prompt and appends
 * a new child view model to the matching collection. The inspector gets an extra combo-box editor
 * for EntityDef filled from the app's entity-definition list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.condition;
using alnevan.galnelio.outflow.operation;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef.Operation;

public class TransformOperationViewModel : OperationViewModel
{
    /// <summary>
    /// Hides the base Resource with a typed view; the cast holds because the only constructor takes
    /// a TransformOperation.
    /// </summary>
    public new TransformOperation Resource => (TransformOperation)base.Resource;

    public override Uri IconSource => ImageSourceHelper.GetResource("TransformOperation.png");

    public override bool CanOpen => false;

    /// <summary>
    /// Hidden from the default property grid because CreateInspectableObjectBuilder adds its own
    /// combo-box editor for it.
    /// </summary>
    [BrowsableAttribute(false)]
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

    [DisplayName("Tranform Type")]
    public TransformType TransformType
    { 
        get => Resource.TransformType;
        set
        {
            if (Resource.TransformType != value)
            {
                Resource.TransformType = value;
                DirtyNotifyOfPropertyChange(nameof(TransformType));
            }
        }
    }

    [DisplayName("Include References")]
    public bool? IncludeReferences 
    { 
        // The resource stores a BooleanType, which BooleanTypeHelper converts to a nullable bool
        // for the grid and back on assignment.
        get => BooleanTypeHelper.ToNullableBoolean(Resource.IncludeReferences);
        set
        {
            // The comparison is made on the converted nullable form: if the stored value converts
            // to null and null is assigned, null == null is true and nothing is marked dirty,
            // while null against true or false counts as a change.
            if (!(BooleanTypeHelper.ToNullableBoolean(Resource.IncludeReferences) == value))
            {               
                Resource.IncludeReferences = BooleanTypeHelper.ToBooleanType(value);
                DirtyNotifyOfPropertyChange(nameof(IncludeReferences));
            }
        }            
    }

    [DisplayName("Resolve Partition Parent")]
    public bool? ResolvePartitionParent
    {
        get => BooleanTypeHelper.ToNullableBoolean(Resource.ResolvePartitionParent);
        set
        {
            // Same conversion and comparison rules as IncludeReferences.
            if (!(BooleanTypeHelper.ToNullableBoolean(Resource.ResolvePartitionParent) == value))
            {               
                Resource.ResolvePartitionParent = BooleanTypeHelper.ToBooleanType(value);
                DirtyNotifyOfPropertyChange(nameof(ResolvePartitionParent));
            }
        }  
    }

    [DisplayName("Entity Source")]
    public string EntitySource
    { 
        get => Resource.EntitySource;
        set 
        { 
            if (Resource.EntitySource != value) 
            {               
                Resource.EntitySource = value;
                DirtyNotifyOfPropertyChange(nameof(EntitySource));
            }
        }
    }

    [DisplayName("Target Entity Source")]
    public string TargetEntitySource 
    { 
        get => Resource.TargetEntitySource; 
        set
        {
            if (Resource.TargetEntitySource != value)
            {
                Resource.TargetEntitySource = value;
                DirtyNotifyOfPropertyChange(nameof(TargetEntitySource));
            }
        }
    }

    [DisplayName("Target Entity Source Attribute")]
    public string TargetEntitySourceAttribute 
    { 
        get => Resource.TargetEntitySourceAttribute; 
        set
        {
            if (Resource.TargetEntitySourceAttribute != value)
            {
                Resource.TargetEntitySourceAttribute = value;
                DirtyNotifyOfPropertyChange(nameof(TargetEntitySourceAttribute));
            }
        }
    }

    [DisplayName("Named Entity Source")]
    public string NamedEntitySource
    {
        get => Resource.NamedEntitySource;
        set
        {
            if (Resource.NamedEntitySource != value)
            {
                Resource.NamedEntitySource = value;
                DirtyNotifyOfPropertyChange(nameof(NamedEntitySource));
            }
        }
    }

    public CollectionViewModel<TransformOperationAttributeViewModel> Attributes { get; private set; }

    public CollectionViewModel<ConditionalViewModel> Where { get; private set; }

    public TransformOperationViewModel(TransformOperation transformOperation)
        : base(transformOperation)
    {
        // A missing list is replaced with an empty one before it is handed to the collection view
        // model, so the collection is built over a list held by the resource instead of over null.
        if (Resource.Attributes == null)
            Resource.Attributes = [];

        // The lambda turns each TransformOperationAttribute in the list into its own view model.
        Attributes = new ResourceCollectionViewModel<TransformOperationAttributeViewModel, TransformOperationAttribute>("Attribute.png",
            Resource.Attributes,
            a => new TransformOperationAttributeViewModel(a)) 
        { 
            DisplayName = "Attributes"
        };

        Attributes.TreeMenuItems.Add(new()
        {
            Label = "Add Attribute",
            ExecuteAction = AddAttribute
        });

        // Attributes is added before Where, which fixes their order under this node.
        Children.Add(Attributes);

        if (Resource.Where == null)
            Resource.Where = [];

        Where = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png",
            Resource.Where,
            c => new ConditionalViewModel(c))
        {
            DisplayName = "Where"
        };

        Where.TreeMenuItems.Add(new()
        {
            Label = "Add Conditional...",
            ExecuteAction = AddWhere
        });

        Children.Add(Where);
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
    /// The EntityDef editor goes into the General group, and its item source is passed as a lambda
    /// over App.EntityDefList rather than as a fixed list.
    /// </summary>
    protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(GeneralCategory,
                g => g
                    .WithEditor(this, a => a.EntityDef,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList))
            );
    }

    /// <summary>
    /// Prompts for a name that must pass IsValidName; a null or empty result ends the method
    /// without adding anything. The new attribute starts with only its name and a String data type.
    /// </summary>
    private void AddAttribute()
    {
        var name = Shell.ShowInput("New Attribute"
            , "Enter a name for the attribute:"
            , "The name of the attribute is invalid."
            , n => Shell.ApplicationService.IsValidName(n)
        );

        if (string.IsNullOrEmpty(name))
            return;

        Attributes.Children.Add(new TransformOperationAttributeViewModel(new()
        {
            Name = name,
            DataType = galnelio.entity.EntityAttributeDataType.String
        }));
    }

    /// <summary>
    /// Same prompt pattern as AddAttribute, but the new conditional is given only its name.
    /// </summary>
    private void AddWhere()
    {
        var name = Shell.ShowInput("New Conditional"
            , "Enter a name for the conditional:"
            , "The name of the conditional is invalid."
            , n => Shell.ApplicationService.IsValidName(n)
        );

        if (string.IsNullOrEmpty(name))
            return;

        Where.Children.Add(new ConditionalViewModel(new()
        {
            Name = name,
        }));
    }
}
