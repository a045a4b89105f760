// Stand-in for DevExpress.Xpf.Bars and DevExpress.Xpf.Docking.VisualElements: only the members kBuilder calls
// (a bar button that raises ItemClick, the click arguments of a bar item, the two contents of a split layout
// panel). Nothing is drawn.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A button of a bar: a click raises ItemClick with this item.</summary>
    public class BarButtonItem : Button
    {
        public event ItemClickEventHandler ItemClick;

        protected override void OnClick()
        {
            base.OnClick();
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }
}

namespace DevExpress.Xpf.Docking.VisualElements
{
    public class DockingSplitLayoutPanel : Control
    {
        public UIElement Content1 { get; set; }

        public UIElement Content2 { get; set; }
    }
}
