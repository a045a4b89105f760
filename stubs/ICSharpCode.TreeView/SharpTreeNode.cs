// Stand-in for ICSharpCode.TreeView's SharpTreeNode: only the members kBuilder overrides and calls.
// A node keeps its children, expansion, selection and visibility; expanding a lazy node loads its
// children through LoadChildren once.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ICSharpCode.TreeView
{
    public class SharpTreeNode : INotifyPropertyChanged
    {
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isHidden;
        private bool _lazyLoading;

        public SharpTreeNode()
        {
            Children.CollectionChanged += OnChildrenChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<SharpTreeNode> Children { get; } = new ObservableCollection<SharpTreeNode>();

        public SharpTreeNode Parent { get; private set; }

        public virtual object Text => null;

        public virtual object ToolTip => null;

        public virtual object Icon => null;

        public bool ShowIcon => Icon != null;

        /// <summary>
        /// Counts hidden children too, whereas ICSharpCode.TreeView shows the expander only for
        /// lazy loading or a child that is not hidden.
        /// </summary>
        public virtual bool ShowExpander => LazyLoading || HasChildren;

        public virtual bool HasChildren => Children.Count > 0;

        public bool LazyLoading
        {
            get => _lazyLoading;
            set
            {
                _lazyLoading = value;
                RaisePropertyChanged(nameof(LazyLoading));
                RaisePropertyChanged(nameof(ShowExpander));
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    if (value && LazyLoading)
                    {
                        LazyLoading = false;
                        LoadChildren();
                    }
                    RaisePropertyChanged(nameof(IsExpanded));
                }
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                }
            }
        }

        public bool IsHidden
        {
            get => _isHidden;
            set
            {
                if (_isHidden != value)
                {
                    _isHidden = value;
                    RaisePropertyChanged(nameof(IsHidden));
                }
            }
        }

        public virtual bool CanDelete(SharpTreeNode[] nodes)
        {
            return false;
        }

        public virtual void Delete(SharpTreeNode[] nodes)
        {
            foreach (var node in nodes)
            {
                node.Parent?.Children.Remove(node);
            }
        }

        public virtual bool CanCopy(SharpTreeNode[] nodes)
        {
            return false;
        }

        public virtual void Copy(SharpTreeNode[] nodes)
        {
            Clipboard.SetText(string.Join(System.Environment.NewLine, System.Linq.Enumerable.Select(nodes, n => n.Text)));
        }

        public virtual bool CanPaste(IDataObject data)
        {
            return false;
        }

        public virtual void Paste(IDataObject data)
        {
            RaisePropertyChanged(nameof(Children));
        }

        public virtual void ShowContextMenu(ContextMenuEventArgs e)
        {
            RaisePropertyChanged(nameof(ShowContextMenu));
        }

        /// <summary>
        /// Only raises a Children change here; ICSharpCode.TreeView throws NotSupportedException
        /// unless a lazy-loading subclass overrides this.
        /// </summary>
        protected virtual void LoadChildren()
        {
            RaisePropertyChanged(nameof(Children));
        }

        public void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (SharpTreeNode node in e.OldItems)
                {
                    node.Parent = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (SharpTreeNode node in e.NewItems)
                {
                    // A node that still has a parent is taken over without a check here;
                    // ICSharpCode.TreeView's child collection rejects it.
                    node.Parent = this;
                }
            }
            RaisePropertyChanged(nameof(HasChildren));
            RaisePropertyChanged(nameof(ShowExpander));
        }
    }
}
