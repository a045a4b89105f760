/*
 * Abstract tree node view model that keeps change-notifying flags for name, expander, expansion,
 * selection, visibility and lazy loading, and holds a collection of tree menu items. GetPath walks
 * up through ParentViewModel links to build a backslash-joined path of Name values.
 * BuildExpandedTreeInfo and ExpandExpandedTreeInfo use that same path scheme, walking the children
 * top-down, to save which nodes are expanded and selected into an ExpandedTreeInfo and to apply it
 * back later. Sort reorders Children by display name while collection notifications are switched
 * off. IsExpanded and IsSelected call virtual hooks after notifying, so subclasses can react to
 * them.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public abstract class TreeDataBase : ViewModel
    {
        private string _name;
		private bool _expanderVisible = true;
        private bool _alwaysShowStatusIcon;
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isVisible = true;
        private bool _isLazyLoading;

        /// <summary>
        /// Assignments are discarded, so the node always reports whatever the base class considers
        /// dirty.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty;
            }
            set
            {
            }
        }

        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // Setters here only notify when the value really changes, so rebinding the
                    // same value raises no event.
                    NotifyOfPropertyChange("Name");
                }
            }
        }

		public bool ExpanderVisible
		{
			get
			{
				return _expanderVisible;
			}
			set
			{
				if (_expanderVisible != value)
				{
					_expanderVisible = value;
					NotifyOfPropertyChange("ExpanderVisible");
				}
			}
		}
		
        public bool AlwaysShowStatusIcon
        {
            get
            {
                return _alwaysShowStatusIcon;
            }
            set
            {
                if (_alwaysShowStatusIcon != value)
                {
                    _alwaysShowStatusIcon = value;
                    NotifyOfPropertyChange("AlwaysShowStatusIcon");
                }
            }
        }

        /// <summary>
        /// Null means no status icon; subclasses override to supply one.
        /// </summary>
        public virtual Uri StatusIconSource
		{
            get
		    {
                return null;
		    }
		}

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    NotifyOfPropertyChange("IsExpanded");
                    // The hook runs after the notification, so handlers already see the new value.
                    OnExpandedChanged();
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyOfPropertyChange("IsSelected");
                    OnSelectionChanged();
                }
            }
        }

        public bool IsVisible
		{
		    get
		    {
                return _isVisible;
		    }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    NotifyOfPropertyChange("IsVisible");
                }
            }
		}

        public bool IsLazyLoading
        {
            get
            {
                return _isLazyLoading;
            }
            set
            {
                if (_isLazyLoading != value)
                {
                    _isLazyLoading = value;
                    NotifyOfPropertyChange("IsLazyLoading");
                }
            }
        }

        public OwnerObservableCollection<TreeItemMenuViewModel> TreeMenuItems { get; private set; } = new OwnerObservableCollection<TreeItemMenuViewModel>();

        /// <summary>
        /// Always true at this level; subclasses override it to report whether any child is
        /// visible.
        /// </summary>
        public virtual bool HasVisibleItems
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// Builds the path from the root down to this node. For example, a node "C" under "B" under
		/// root "A" yields "A\B\C": each loop step prepends '\' and then the parent's name. The
		/// walk stops at the first parent that is not a TreeDataBase.
		/// </summary>
		public string GetPath()
		{
		    StringBuilder result = new StringBuilder(Name);

		    TreeDataBase treeItem = this;
            while ((treeItem = treeItem.ParentViewModel as TreeDataBase) != null)
            {
                result.Insert(0, '\\');
                result.Insert(0, treeItem.Name);
            }
            return result.ToString();
        }

        /// <summary>
        /// Records this subtree depth-first. Every expanded node adds its full path, while
        /// SelectedPath is overwritten each time, so the last selected node visited wins. Only
        /// children that are TreeDataBase are walked, so other children and everything below them
        /// are skipped.
        /// </summary>
        public void BuildExpandedTreeInfo(ExpandedTreeInfo expandedTreeInfo, string parentTreePath)
		{
		    String path = Name;
            // A null parentTreePath marks the root, whose path is just its own name, for example
            // "A", and a child then gets "A\Child".
            String fullPath = parentTreePath == null
                                  ? path
                                  : parentTreePath + "\\" + path;

		    if (IsExpanded)
		    {
				expandedTreeInfo.ExpandedPaths.Add(fullPath);
			}
		    if (IsSelected)
		    {
				expandedTreeInfo.SelectedPath = fullPath;
			}


            foreach (TreeDataBase treeItem in this.Children.OfType<TreeDataBase>())
				treeItem.BuildExpandedTreeInfo(expandedTreeInfo, fullPath);
		}

        /// <summary>
        /// Reapplies saved state by matching the same full paths that BuildExpandedTreeInfo
        /// produced, setting IsExpanded and IsSelected directly on each match. Renamed nodes no
        /// longer match their saved paths.
        /// </summary>
        public TreeItemViewModel ExpandExpandedTreeInfo(ExpandedTreeInfo expandedTreeInfo, string parentTreePath)
		{
		    String path = Name;
            String fullPath = parentTreePath == null
                                  ? path
                                  : parentTreePath + "\\" + path;
            TreeItemViewModel itemToSelect = null;

		    if (expandedTreeInfo.ExpandedPaths.Contains(fullPath))
		    {
				IsExpanded = true;
			}
		    if (expandedTreeInfo.SelectedPath == fullPath)
		    {
                IsSelected = true;
            }


            foreach (TreeDataBase treeItem in this.Children.OfType<TreeDataBase>())
		    {
                TreeItemViewModel child = treeItem.ExpandExpandedTreeInfo(expandedTreeInfo, fullPath);
                if (child != null)
		        {
                    itemToSelect = child;
                }
            }

            return itemToSelect;
		}

        /// <summary>
        /// Every child must implement Caliburn.Micro.IHaveDisplayName, or the cast throws. Names
        /// are compared with trailing '*' removed, so "Item*" sorts as "Item".
        /// </summary>
        public void Sort()
        {
            Children.IsNotifying = false;

            IViewModel[] children = Children.ToArray().OrderBy(ti => ((Caliburn.Micro.IHaveDisplayName)ti).DisplayName.TrimEnd('*')).ToArray();

            bool noChange = true;
            // Compares the new order with the current one by reference; a matching order skips the
            // rebuild and just switches notifications back on.
            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i] != children[i])
                {
                    noChange = false;
                    break;
                }
            }
            if (noChange)
            {
                Children.IsNotifying = true;
            }
            else
            {
                // Clear and AddRange run while IsNotifying is false, so no per-item change events
                // are raised during the rebuild.
                Children.Clear();
                Children.AddRange(children);
                Children.IsNotifying = true;
                // Since we set WaitUntil = WaitUntil.NoWaitingRequests when adding a control to the tree in
                // ProjectExplorerView, we need an extra refresh here.
                if (!Shell.ApplicationService.IsAppOpening)
                {
                    Children.Refresh();
                }
            }
        }

        protected virtual void OnExpandedChanged()
		{
		}

        protected virtual void OnSelectionChanged()
		{
		}

        public virtual void LoadChildren()
        {
        }
    }
}
