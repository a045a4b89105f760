/*
 * Code-behind for the window that prompts for a new condition type; it only loads the XAML-defined
 * layout, and all choices live in the bound view model.
 */
using System.Windows;
using System.Windows.Controls;
using Gemini.Modules.Output.Views;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.hub.condition;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition
{
    /// <summary>
    /// Interaction logic for ConditionPromptView.xaml
    /// </summary>
    public partial class ConditionPromptView : MahApps.Metro.Controls.MetroWindow
    {
        public ConditionPromptView()
        {
            InitializeComponent();
        }
    }
}
