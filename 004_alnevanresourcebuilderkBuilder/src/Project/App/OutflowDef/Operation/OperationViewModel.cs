/*
 * Abstract base for view models that edit an outflow operation resource, plus a factory that picks
 * the concrete subclass from a type name. Description and Target write straight through to the
 * wrapped resource and mark the model dirty only when the value actually changes. The inherited
 * Name is hidden from the property grid, always reads as null and drops anything assigned to it.
 * On initialization a Remove tree-menu entry is added before the base initialization runs.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.outflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef.Operation;

public abstract class OperationViewModel : ResourceViewModel<galnelio.outflow.operation.Operation>
{
    /// <summary>
    /// Operations carry no name of their own here, so this getter always yields null and the setter
    /// does nothing.
    /// </summary>
    [BrowsableAttribute(false)]
    public override string Name { get => null; set { } }

    public override Uri IconSource => ImageSourceHelper.GetResource("Operation.png");

    public override bool CanOpen => false;

    public string Description
    {
        get => Resource.Description;
        set
        {
            if (Resource.Description != value)
            {
                Resource.Description = value;
                DirtyNotifyOfPropertyChange(nameof(Description));
            }
        }
    }

    public string Target
    {
        get => Resource.Target;
        set
        {
            if (Resource.Target != value)
            {
                Resource.Target = value;
                DirtyNotifyOfPropertyChange(nameof(Target));
            }
        }
    }

    public OperationViewModel(galnelio.outflow.operation.Operation operation)
        : base(operation)
    {
    }

    protected override void OnInitializeViewModel()
    {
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

    public static OperationViewModel OnNewOperation(string operationType, galnelio.outflow.operation.Operation operation = null)
    {
        // Both spellings are accepted: "TransformOperation" comes from GetType().Name when an
        // existing resource is wrapped, and "Transform" comes from the Add Operation picker.
        if (operationType == nameof(TransformOperation) ||
            operationType == "Transform")
        {
            // With no resource given, a fresh TransformOperation is created; a non-null operation
            // of another type fails this cast with InvalidCastException.
            return new TransformOperationViewModel((TransformOperation)operation ?? new TransformOperation());
        }

        throw new Exception("Unknown outflow operation " + operationType);
    }
}
