/*
 * WPF code-behind for a user control that adds no behaviour beyond loading its XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.IconPacks;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddField;

/// <summary>
/// Interaction logic for OptionsView.xaml
/// </summary>
public partial class OptionsView : UserControl {
    public OptionsView() {
        // Builds the elements declared in the XAML; without this call the control shows nothing.
        InitializeComponent();
    }
}
