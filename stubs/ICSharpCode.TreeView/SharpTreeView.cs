// Stand-in for ICSharpCode.TreeView's SharpTreeView and SharpTreeViewItem: only the members
// kBuilder and its markup use. The view lists the root (or its children, without ShowRoot) and
// the children of every expanded node that is not hidden, and changes that list in place, so the
// selected row stays selected while it stays listed. Each row, built in code by SharpTreeViewItem,
// shows its node indented by depth: an expander (+/-) bound to IsExpanded where ShowExpander, the
// Icon where ShowIcon, the Text and the ToolTip; it draws no lines.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace ICSharpCode.TreeView
{
    public class SharpTreeView : ListView
    {
        public static readonly DependencyProperty RootProperty = DependencyProperty.Register(
            nameof(Root), typeof(SharpTreeNode), typeof(SharpTreeView), new PropertyMetadata(null, (d, e) => ((SharpTreeView)d).Refresh()));

        public static readonly DependencyProperty ShowRootProperty = DependencyProperty.Register(
            nameof(ShowRoot), typeof(bool), typeof(SharpTreeView), new PropertyMetadata(true, (d, e) => ((SharpTreeView)d).Refresh()));

        private readonly ObservableCollection<SharpTreeNode> _visible = new ObservableCollection<SharpTreeNode>();
        private readonly HashSet<SharpTreeNode> _watched = new HashSet<SharpTreeNode>();
        private bool _refreshing;
        private bool _refreshAgain;

        public SharpTreeView()
        {
            ItemsSource = _visible;
        }

        public SharpTreeNode Root
        {
            get => (SharpTreeNode)GetValue(RootProperty);
            set => SetValue(RootProperty, value);
        }

        public bool ShowRoot
        {
            get => (bool)GetValue(ShowRootProperty);
            set => SetValue(ShowRootProperty, value);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SharpTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is SharpTreeViewItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var depth = ShowRoot ? 0 : -1;
            for (var parent = ((SharpTreeNode)item).Parent; parent != null; parent = parent.Parent)
            {
                depth++;
            }
            ((FrameworkElement)((SharpTreeViewItem)element).Content).Margin = new Thickness(16 * depth, 0, 0, 0);
        }

        /// <summary>
        /// A refresh asked for while one runs (a removed selected row makes the view models change
        /// expansion) runs after it, so the list is never changed while it notifies.
        /// </summary>
        private void Refresh()
        {
            if (_refreshing)
            {
                _refreshAgain = true;
                return;
            }
            _refreshing = true;
            try
            {
                do
                {
                    _refreshAgain = false;
                    Rebuild();
                }
                while (_refreshAgain);
            }
            finally
            {
                _refreshing = false;
            }
        }

        private void Rebuild()
        {
            foreach (var node in _watched)
            {
                node.PropertyChanged -= OnNodeChanged;
                node.Children.CollectionChanged -= OnNodeChildrenChanged;
            }
            _watched.Clear();
            var visible = new List<SharpTreeNode>();
            if (Root != null && ShowRoot)
            {
                Add(Root, visible);
            }
            else if (Root != null)
            {
                Watch(Root);
                foreach (var child in Root.Children)
                {
                    Add(child, visible);
                }
            }
            // Rows that stay are kept (moved at most), not removed and added again.
            var keep = new HashSet<SharpTreeNode>(visible);
            for (var i = _visible.Count - 1; i >= 0; i--)
            {
                if (!keep.Contains(_visible[i]))
                {
                    _visible.RemoveAt(i);
                }
            }
            var shown = new HashSet<SharpTreeNode>(_visible);
            for (var i = 0; i < visible.Count; i++)
            {
                if (i < _visible.Count && _visible[i] == visible[i])
                {
                    continue;
                }
                if (shown.Contains(visible[i]))
                {
                    _visible.Move(_visible.IndexOf(visible[i]), i);
                }
                else
                {
                    _visible.Insert(i, visible[i]);
                }
            }
        }

        private void Add(SharpTreeNode node, List<SharpTreeNode> visible)
        {
            Watch(node);
            if (node.IsHidden)
            {
                return;
            }
            visible.Add(node);
            if (node.IsExpanded)
            {
                foreach (var child in node.Children)
                {
                    Add(child, visible);
                }
            }
        }

        private void Watch(SharpTreeNode node)
        {
            if (_watched.Add(node))
            {
                node.PropertyChanged += OnNodeChanged;
                node.Children.CollectionChanged += OnNodeChildrenChanged;
            }
        }

        private void OnNodeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SharpTreeNode.IsExpanded) || e.PropertyName == nameof(SharpTreeNode.IsHidden))
            {
                Refresh();
            }
            else if (e.PropertyName == nameof(SharpTreeNode.IsSelected) && sender is SharpTreeNode node && node.IsSelected)
            {
                SelectedItem = node;
            }
        }

        private void OnNodeChildrenChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Refresh();
        }
    }

    public class SharpTreeViewItem : ListViewItem
    {
        public SharpTreeViewItem()
        {
            // The style is filled before it is set: a style in use can no longer change.
            var expanderStyle = new Style(typeof(ToggleButton));
            expanderStyle.Setters.Add(new Setter(ContentProperty, "+"));
            var expanded = new Trigger { Property = ToggleButton.IsCheckedProperty, Value = true };
            expanded.Setters.Add(new Setter(ContentProperty, "-"));
            expanderStyle.Triggers.Add(expanded);
            var noExpander = new DataTrigger { Binding = new Binding(nameof(SharpTreeNode.ShowExpander)), Value = false };
            noExpander.Setters.Add(new Setter(VisibilityProperty, Visibility.Hidden));
            expanderStyle.Triggers.Add(noExpander);
            var expander = new ToggleButton { Width = 16, Focusable = false, Style = expanderStyle };
            expander.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(SharpTreeNode.IsExpanded)) { Mode = BindingMode.TwoWay });
            var icon = new Image { Width = 16, Height = 16, Margin = new Thickness(2, 0, 2, 0) };
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(SharpTreeNode.Icon)));
            icon.SetBinding(VisibilityProperty, new Binding(nameof(SharpTreeNode.ShowIcon)) { Converter = new BooleanToVisibilityConverter() });
            var text = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            text.SetBinding(TextBlock.TextProperty, new Binding(nameof(SharpTreeNode.Text)));
            var row = new StackPanel { Orientation = Orientation.Horizontal, Children = { expander, icon, text } };
            row.SetBinding(ToolTipProperty, new Binding(nameof(SharpTreeNode.ToolTip)));
            // Kept by the view when it prepares the item: a container with its own content keeps it.
            Content = row;
        }

        public SharpTreeNode Node => DataContext as SharpTreeNode;

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            Node?.ShowContextMenu(e);
            base.OnContextMenuOpening(e);
        }
    }
}
