/*
 * Defines the concrete flow item that iterates over a named set in the incoming data. Its two
 * behaviors, New and Existing, are wrapped in IterateItemBehaviorViewModel children built from the
 * item's New() and Existing() accessors. Resource is redeclared with new so members of IterateItem
 * can be used directly. Clone builds a fresh IterateItem from a clone of the resource's Properties
 * and wraps it in a new view model.
 */
using System;
using System.ComponentModel;
using Action = alnevan.galnelio.ui.action.Action;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.galnelio.hub.definition.activity.flow;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow;

public class IterateItemViewModel : ItemViewModel, ICloneableViewModel
{
    /* Resource */

    public new IterateItem Resource { get { return (IterateItem)base.Resource; }}

    /* IconSource */

    public override Uri IconSource => ImageSourceHelper.GetResource("Item.png");

    /* Set */

    [Description("The name of the set in the incoming data to iterate over.")]
    public string Set
    {
        // Set is read and written through the resource's Set accessor pair, and only a changed
        // value marks the project dirty.
        get { return Resource.Set(); }
        set
        {
            if (Resource.Set() == value) return;
            Resource.Set(value);
            DirtyNotifyOfPropertyChange(nameof(Set));
        }
    }

    /// <summary>
    /// Holds the behavior view model for New, which the constructor also adds to Children. The
    /// setter compares by reference before marking the project dirty.
    /// </summary>
    private IterateItemBehaviorViewModel _new;
    public IterateItemBehaviorViewModel New
    {
        get { return _new; }
        set
        {
            if (_new == value) return;
            _new = value;
            DirtyNotifyOfPropertyChange(nameof(New));
        }
    }

    /// <summary>
    /// Holds the behavior view model for Existing, with the same reference comparison and dirty
    /// marking as New.
    /// </summary>
    private IterateItemBehaviorViewModel _existing;
    public IterateItemBehaviorViewModel Existing
    {
        get { return _existing; }
        set
        {
            if (_existing == value) return;
            _existing = value;
            DirtyNotifyOfPropertyChange(nameof(Existing));
        }
    }

    /// <summary>
    /// Both behaviors share one view model type, so the DisplayName values "New" and "Existing" are
    /// what tell them apart in the tree. New is added to Children before Existing.
    /// </summary>
    public IterateItemViewModel(IterateItem iterateItem)
        : base(iterateItem)
    {
        New = new IterateItemBehaviorViewModel(iterateItem.New())
        {
            DisplayName = "New"
        };
        Children.Add(New);

        Existing = new IterateItemBehaviorViewModel(iterateItem.Existing())
        {
            DisplayName = "Existing"
        };
        Children.Add(Existing);
    }

    protected override void OnInitializedViewModel()
    {
        base.OnInitializedViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
        // The copy is built from the cloned Properties rather than from this view model's
        // children, so the New and Existing nodes are rebuilt by the constructor.
        return new IterateItemViewModel(new IterateItem(Resource.Properties.Clone()));
    }
}
