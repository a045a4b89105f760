/*
 * Exposes a tag box control's two settings to the inspector under the fixed name "TagBox
 * Settings". LabelAttributeName passes strings straight through to the resource.
 * DisplayWarningOnNoEmailExists is a nullable bool converted to and from the resource's own type,
 * and is compared after conversion, so only a real change writes the value and raises a dirty
 * notification. The initialisation and inspector builder overrides only defer to the base class.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

public sealed class TagBoxSettingsViewModel : SettingsViewModel<TagBoxSettings>
{
    [ReadOnly(true)]
    public override string Name
    {
        get => "TagBox Settings";
        set { }
    }

    #region Properties
    [DisplayName("Display Warning On No Email Exists")]
    public bool? DisplayWarningOnNoEmailExists
    {
        get => Resource.DisplayWarningOnNoEmailExists.ToNullableBoolean();
        set
        {
            if (Resource.DisplayWarningOnNoEmailExists != value.ToBooleanType())
            {
                Resource.DisplayWarningOnNoEmailExists = value.ToBooleanType();

                DirtyNotifyOfPropertyChange("DisplayWarningOnNoEmailExists");
            }
        }
    }

    [DisplayName("Label Attribute Name")]
    public string LabelAttributeName
    {
        get => Resource.LabelAttributeName;
        set
        {
            if (Resource.LabelAttributeName != value)
            {
                Resource.LabelAttributeName = value;

                DirtyNotifyOfPropertyChange("LabelAttributeName");
            }
        }
    }
    #endregion

    public TagBoxSettingsViewModel(TagBoxSettings tagBoxSettings) : base(tagBoxSettings)
    {

    }

    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
    }

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder();
    }
}
