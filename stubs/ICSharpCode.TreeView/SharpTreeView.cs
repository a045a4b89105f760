// Stand-in for ICSharpCode.TreeView's SharpTreeView and SharpTreeViewItem: only the members
// kBuilder and its markup use. The view lists the root (or its children, without ShowRoot) and
// the children of every expanded node that is not hidden; it draws no lines or expanders.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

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

        private void Refresh()
        {
            foreach (var node in _watched)
            {
                node.PropertyChanged -= OnNodeChanged;
                node.Children.CollectionChanged -= OnNodeChildrenChanged;
            }
            _watched.Clear();
            _visible.Clear();
            if (Root == null)
            {
                return;
            }
            if (ShowRoot)
            {
                Add(Root);
            }
            else
            {
                Watch(Root);
                foreach (var child in Root.Children)
                {
                    Add(child);
                }
            }
        }

        private void Add(SharpTreeNode node)
        {
            Watch(node);
            if (node.IsHidden)
            {
                return;
            }
            _visible.Add(node);
            if (node.IsExpanded)
            {
                foreach (var child in node.Children)
                {
                    Add(child);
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
        public SharpTreeNode Node => DataContext as SharpTreeNode;

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            Node?.ShowContextMenu(e);
            base.OnContextMenuOpening(e);
        }
    }
}
