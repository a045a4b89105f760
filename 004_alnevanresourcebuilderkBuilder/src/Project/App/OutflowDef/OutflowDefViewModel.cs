/*
 * View model for an outflow definition: a validated, renamable name, a description, and an
 * Operations collection node holding one view model per operation. Existing operations are wrapped
 * by passing their runtime type name to OperationViewModel.OnNewOperation, so a TransformOperation
 * element becomes a TransformOperationViewModel over that same object. New operations are chosen
 * from a selection prompt and created through the same factory with no resource, which makes it
 * build a fresh one. Initialization adds a Remove tree-menu entry, and Clone wraps a new
 * OutflowDef built from the current one.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.outflow;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef.Operation;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef;

public class OutflowDefViewModel : ResourceViewModel<galnelio.outflow.OutflowDef>, ICloneableViewModel
{
    public override Uri IconSource => ImageSourceHelper.GetResource("OutflowDef.png");

    public override bool CanOpen => false;

    public override string Name
    {
        get => Resource.Name;
        set
        {
            // Invalid names throw before anything is written, and DisplayName is kept in step with
            // Name.
            if (Resource.Name != value)
            {
                if (!Shell.ApplicationService.IsValidName(value))
                    throw new Exception("Invalid Name");

                Resource.Name = value;
                DisplayName = value;
                DirtyNotifyOfPropertyChange(nameof(Name));
            }
        }
    }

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

    public CollectionViewModel<OperationViewModel> Operations { get; private set; }

    public OutflowDefViewModel(galnelio.outflow.OutflowDef outflowDef)
        : base(outflowDef)
    {
        // Wrapping an element whose runtime type name the factory does not recognize throws from
        // the lambda, so each operation in the list must have the runtime type TransformOperation.
        Operations = new ResourceCollectionViewModel<OperationViewModel, galnelio.outflow.operation.Operation>("Operation.png",
            Resource.Operations, 
            o => OperationViewModel.OnNewOperation(o.GetType().Name, o))
        {
            DisplayName = "Operations",
        };

        Operations.TreeMenuItems.Add(new()
        {
            Label = "Add Operation",
            ExecuteAction = AddOperation,
        });

        Children.Add(Operations);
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

    private void AddOperation()
    {
        // The picker offers only "Transform", which OnNewOperation maps to a new
        // TransformOperation.
        PromptSelectionViewModel<string> createOperationViewModel = new(["Transform"]);
        Shell.ShowInput("New Operation"
            , "Choose an operation:"
            , "The name of the operation is required."
            , null
            , createOperationViewModel);

        // Only an accepted choice adds an operation, with SelectedItem passed as the factory's
        // type name.
        if (createOperationViewModel.Accepted)
        {
            Operations.Children.Add(OperationViewModel.OnNewOperation(createOperationViewModel.SelectedItem));
        }
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
        return new OutflowDefViewModel(new(Resource));
    }
}
