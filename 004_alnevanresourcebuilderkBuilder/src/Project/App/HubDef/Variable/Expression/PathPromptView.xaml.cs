/*
 * Window for the path prompt; its constructor only loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable.Expression
{
    /// <summary>
    /// Interaction logic for PathPromptView.xaml
    /// </summary>
    public partial class PathPromptView : MahApps.Metro.Controls.MetroWindow 
    {
	  public PathPromptView()
	  {
		InitializeComponent();
	  }
    }
}
