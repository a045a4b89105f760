/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Actions;

/// <summary>
/// Interaction logic for GridLinesActionView.xaml
/// </summary>
public partial class GridLinesActionView : UserControl
{
    public GridLinesActionView()
    {
        InitializeComponent();
    }
}
