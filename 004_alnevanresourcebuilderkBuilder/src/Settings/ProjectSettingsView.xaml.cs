/*
 * Code-behind for the project settings view; the constructor only loads the XAML-defined content
 * through InitializeComponent, with no logic of its own.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Settings;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Properties;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Settings
{
    /// <summary>
    /// Interaction logic for ProjectSettingsView.xaml
    /// </summary>
    public partial class ProjectSettingsView
    {
        public ProjectSettingsView()
        {
            InitializeComponent();
        }
    }
}
