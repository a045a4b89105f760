using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

/// <summary>
/// The settings child of a control.
/// </summary>
public interface ISettingsViewModel : IViewModel
{
    bool TreeIsSelected { get; set; }
}
