// Stand-in for Stimulsoft Reports.WPF (StiTreeViewItem): only the members this project calls.
using System.Windows.Controls;

namespace Stimulsoft.Report.Wpf
{
    /// <summary>
    /// An item of the designer's dictionary tree; InternalTag names what the item stands for.
    /// </summary>
    public class StiTreeViewItem : TreeViewItem
    {
        public object InternalTag { get; set; }
    }
}
