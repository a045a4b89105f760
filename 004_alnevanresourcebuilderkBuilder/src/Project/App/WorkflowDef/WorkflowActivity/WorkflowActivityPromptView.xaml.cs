/*
 * Code-behind for a MahApps Metro window whose constructor only loads its XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using alnevan.resourcebuilder.kBuilder.Shell;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity
{
	/// <summary>
	/// Interaction logic for WorkflowActivityPromptView.xaml
	/// </summary>
	public partial class WorkflowActivityPromptView : MetroWindow
	{
		public WorkflowActivityPromptView()
		{
			InitializeComponent();
		}
	}
}
