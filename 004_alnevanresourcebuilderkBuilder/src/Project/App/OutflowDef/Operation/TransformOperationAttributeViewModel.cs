/*
 * View model for one attribute of a transform operation, exposing the attribute's name, alias,
 * data type, entity-definition label and description, and notes as editable properties. Each
 * setter writes directly into the wrapped TransformOperationAttribute and raises a dirty change
 * notification only when the new value differs from the stored one. Initialization adds a Remove
 * tree-menu entry, and the explicit Clone builds a separate view model around a new attribute
 * constructed from the current one.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.outflow.operation;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef.Operation;

public class TransformOperationAttributeViewModel : ResourceViewModel<TransformOperationAttribute>, ICloneableViewModel
{
    public override string Name
    {
        get => Resource.Name;
        set
        {
            // The name is checked only when it changes; an invalid name throws before anything is
            // written, so the resource, DisplayName and dirty state stay as they were.
            if (Resource.Name != value)
            {
                if (!Shell.ApplicationService.IsValidName(value))
                    throw new Exception("Invalid Name");

                Resource.Name = value;
                // DisplayName is set alongside Name so the tree label follows renames.
                DisplayName = value;
                DirtyNotifyOfPropertyChange(nameof(Name));
            }
        }
    }

    public override Uri IconSource => ImageSourceHelper.GetResource("Attribute.png");

    public override bool CanOpen => false;

    public string Alias
    {
        get => Resource.Alias;
        set
        {
            if (Resource.Alias != value)
            {
                Resource.Alias = value;
                DirtyNotifyOfPropertyChange(nameof(Alias));
            }
        }
    }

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

    public TransformOperationAttributeViewModel(TransformOperationAttribute transformOperationAttribute)
        : base(transformOperationAttribute)
    {
    }

    protected override void OnInitializeViewModel()
    {
        // Remove is enabled only while the parent's CanRemoveChild allows it, and running it
        // detaches this model from the parent's Children.
        TreeMenuItems.Add(new()
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () => { ParentViewModel.Children.Remove(this); },
        });

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// Returns a new view model over a TransformOperationAttribute constructed from this Resource
    /// rather than over this same object, so the clone's setters write to a different resource.
    /// </summary>
    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
        return new TransformOperationAttributeViewModel(new(Resource));
    }
}
