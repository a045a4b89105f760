// Stand-in for Stimulsoft Reports.WPF (StiWpfDesignerControl): only the members this project calls.
using System;
using System.Windows;
using System.Windows.Controls;
using Stimulsoft.Report.Wpf;

namespace Stimulsoft.Report.WpfDesign
{
    /// <summary>
    /// The report designer. The stand-in draws no designer: it shows its title ("ribbonWindowTitle")
    /// above the dictionary tree ("tvData") with its DataSources item.
    /// </summary>
    public class StiWpfDesignerControl : UserControl
    {
        readonly StiTreeViewItem _dataSources = new StiTreeViewItem { Header = "Data Sources", InternalTag = "DataSources" };

        public event EventHandler RefreshDesigner;

        public StiReport Report { get; set; }

        public void InitializeComponent()
        {
            NameScope.SetNameScope(this, new NameScope());
            var title = new TextBlock { Name = "ribbonWindowTitle", Text = "Report Designer" };
            var tree = new TreeView { Name = "tvData" };
            tree.Items.Add(_dataSources);
            var panel = new DockPanel();
            DockPanel.SetDock(title, Dock.Top);
            panel.Children.Add(title);
            panel.Children.Add(tree);
            RegisterName(title.Name, title);
            RegisterName(tree.Name, tree);
            Content = panel;
        }
    }
}
