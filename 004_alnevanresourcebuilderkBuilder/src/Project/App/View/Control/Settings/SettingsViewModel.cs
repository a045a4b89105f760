/*
 * Base class for control settings nodes: it wraps a TResource, implements ISettingsViewModel,
 * shows the Settings.png icon and reports CanOpen as false, hidden from the property grid.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

public abstract class SettingsViewModel<TResource> : ResourceViewModel<TResource>, ISettingsViewModel
{
    [Browsable(false)]
    public override bool CanOpen
    {
        get { return false; }
    }

    public override Uri IconSource
    {
        get => ImageSourceHelper.GetResource("Settings.png");
    }

    public SettingsViewModel(TResource resource) : base(resource)
    {
    }
}
