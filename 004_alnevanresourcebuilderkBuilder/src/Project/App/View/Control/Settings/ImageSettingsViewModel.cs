/*
 * Exposes an image control's settings to the inspector under the fixed name "Image Settings". Its
 * one editable setting, ShowBorder, reads straight from the wrapped resource. On a different value
 * it writes that value back and raises a dirty change notification; setting the same value does
 * nothing.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.galnelio.ui;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

public sealed class ImageSettingsViewModel : SettingsViewModel<ImageControlSettings>
{
    [ReadOnly(true)]
    public override string Name
    {
        get => "Image Settings";
        set { }
    }

    [DisplayName("Show Border")]
    public bool ShowBorder
    {
        get => Resource.ShowBorder;
        set
        {
            if(Resource.ShowBorder != value)
            {
                Resource.ShowBorder = value;

                DirtyNotifyOfPropertyChange("ShowBorder");
            }
        }
    }

    public ImageSettingsViewModel(ImageControlSettings imageSettings) : base(imageSettings)
    {
        
    }
    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
    }
}
