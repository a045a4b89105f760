/*
 * Exposes a report parameter resource to the tree and property inspector, passing its name, value,
 * data type and interactive flag straight through to it. Setters act only on a change: the name is
 * validated and mirrored into the display name, while the others mark the resource dirty. The tree
 * gets a Remove entry handled by the parent, the inspector shows a text value editor only for Text
 * parameters, and cloning wraps a new parameter built from this one.
 */
using System;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio;
using alnevan.galnelio.entity;
using alnevan.galnelio.report;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report;

public class ReportParameterViewModel : ResourceViewModel<ReportParameter>, ICloneableViewModel
{
    public override string Name
    {
        get
        {
            return Resource.Name;
        }
        set
        {
            if (Resource.Name != value)
            {
                // An invalid name throws before anything is written, so the resource name and
                // display name stay in step.
                if (!Shell.ApplicationService.IsValidName(value))
                {
                    throw new Exception("Invalid Name");
                }
                Resource.Name = value;
                DisplayName = value;
                NotifyOfPropertyChange(nameof(Name));
            }
        }
    }

    public override Uri? IconSource => ImageSourceHelper.GetResource("Parameter.png");

    public override bool CanOpen => false;

    [Browsable(false)]
    [DisplayName("Value")]
    public string? StringValue
    {
        get
        {
            // Non-string values read as null, so the text editor only ever sees a string value.
            return Resource.Value as string;
        }
        set
        {
            if (Resource.Value as string != value)
            {
                Resource.Value = value;
                DirtyNotifyOfPropertyChange(nameof(StringValue));
            }
        }
    }

    [Browsable(false)]
    [DisplayName("Data Type")]
    public EntityAttributeDataType DataType
    {
        get
        {
            return Resource.DataType;
        }
        set
        {
            if (Resource.DataType != value)
            {
                Resource.DataType = value;
                DirtyNotifyOfPropertyChange(nameof(DataType));
            }
        }
    }

    [Browsable(false)]
    public bool Interactive
    {
        get
        {
            return Resource.Interactive;
        }
        set
        {
            if (Resource.Interactive != value)
            {
                Resource.Interactive = value;
                DirtyNotifyOfPropertyChange(nameof(Interactive));
            }
        }
    }

    public ReportParameterViewModel(ReportParameter reportParameter)
        : base(reportParameter)
    {
    }

    protected override void OnInitializeViewModel()
    {
        // The entry asks the parent whether removal is allowed and then removes this item from the
        // parent's children; both rely on a parent being set by the time the menu is used.
        TreeMenuItems.Add(new Core.TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel!.CanRemoveChild(this), ExecuteAction = () => ParentViewModel!.Children.Remove(this) });
        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }
    protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        // The value editor is shown or hidden again whenever DataType changes, and is visible only
        // for Text.
        return base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(GeneralCategory, g =>
                g.WithEditor(this, a => a.StringValue,
                              new TextBoxEditorViewModel<string?>().WithVisibilityConditional(() => DataType == EntityAttributeDataType.Text, this, a => a.DataType)));
    }

    ViewModel ICloneableViewModel.Clone(ViewModel parent)
    {
        // The clone gets a new resource constructed from the current one rather than sharing the
        // same object.
        var parameter = new ReportParameter(Resource);
        return new ReportParameterViewModel(parameter);
    }
}
