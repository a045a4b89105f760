/*
 * Code-behind for a Metro-styled WPF window; its constructor only loads the layout defined in the
 * matching XAML.
 */
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntitySet.Entity.Attribute
{
  /// <summary>
  /// Interaction logic for AttributePromptView.xaml
  /// </summary>
  public partial class AttributePromptView : MetroWindow
  {
    public AttributePromptView()
    {
      InitializeComponent();
    }
  }
}
