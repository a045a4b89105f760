/*
 * Abstract tree node view model that mirrors the ViewModel Children collection into TreeChildren,
 * wrapping children that are not tree items in NonTreeItemAdapterViewModel. It keeps tree flags
 * for expansion, selection, editing, enabled state and visibility. Changing the selection also
 * updates the project's TreeSelectedItem and the shell inspector, and expanding or selecting an
 * item opens its ancestors. Sort orders TreeChildren by SortOrder and then by name. After the
 * first real reorder, _wasSorted makes child updates append or remove by identity instead of by
 * source index. IsSorting is shared by Sort and the TreeIsSelected setter so that rebuilding the
 * list does not change the selection. ExpandedTreeInfo save and restore uses backslash-joined
 * paths built from Name, then DisplayName, then the type name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public abstract class TreeItemViewModel : ViewModel
    {
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isEditable;
        private bool _isEditing;
		private bool _isEnabled = true;
        private bool _isVisible = true;
        private bool _canOpen = true;
        /// <summary>
        /// Set once Sort has actually reordered the children; from then on TreeChildren positions
        /// no longer match Children indexes.
        /// </summary>
        private bool _wasSorted;
        private string _description = String.Empty;
        private IProjectExplorer _projectExplorer;

        /// <summary>
        /// Resolved from IoC on first use and cached in _projectExplorer.
        /// </summary>
        private IProjectExplorer ProjectExplorer
        {
            get
            {
                if (_projectExplorer == null)
                {
                    _projectExplorer = IoC.Get<IProjectExplorer>();
                }
                return _projectExplorer;
            }
        }

        [Browsable(false)]
        public virtual Uri StatusIconSource
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Negative means unset. Sort places such items after every item with an explicit order.
        /// </summary>
        [Browsable(false)]
        public int SortOrder { get; set; } = -1;

        public TreeItemViewModel(bool lazyLoadChildren = false)
		{
			// Passing the callback means every menu item added later gets its CanExecuteAction
			// wrapped by TreeMenuItems_CollectionChanged.
			TreeMenuItems = new OwnerObservableCollection<TreeItemMenuViewModel>(TreeMenuItems_CollectionChanged);
            TreeChildren = new OwnerObservableCollection<TreeItemViewModel>();
		}

        /// <summary>
        /// Go through all items added to TreeMenuItems and set the CanExecuteAction for each
        /// item that is able to influence it.
        /// </summary>
        /// <param name="e"></param>
        private void TreeMenuItems_CollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled. Null items and items with IgnoreIsEnabled true are skipped,
            // because for those i?.IgnoreIsEnabled == false is not true.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (TreeItemMenuViewModel item in e.NewItems.Cast<TreeItemMenuViewModel>().Where(i => i?.IgnoreIsEnabled == false))
			    {
                    // Captures the item's existing delegate so it is combined with, not replaced
                    // by, the new check. If it returns false, the item stays disabled whatever
                    // this view model's state is.
                    var previousCanExecuteAction = item.CanExecuteAction;
                    item.CanExecuteAction = () => (previousCanExecuteAction?.Invoke() ?? true)
                                            && IsViewModelInitialized
                                            && IsEnabled;

                }
            }
        }

        private TreeItemViewModel()
        {

        }

        [Browsable(false)]
        public virtual string TreeDescription
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    NotifyOfPropertyChange("TreeDescription");
                }
            }
        }

        [Browsable(false)]
        public virtual bool HasVisibleItems
		{
		    get
		    {
		        // False when there are no children or every child is hidden.
		        return this.TreeChildren.Any(ti => ti.TreeIsVisible);
		    }
		}


        [Browsable(false)]
        public bool HasMenuItems
		{
		    get
		    {
                return this.TreeMenuItems.Any();
            }
		}

        [Browsable(false)]
        public OwnerObservableCollection<TreeItemMenuViewModel> TreeMenuItems { get; private set; }

        /// <summary>
        /// True while Sort runs; Sort uses it as a re-entry guard, and TreeIsSelected ignores
        /// assignments while it is set.
        /// </summary>
        protected bool IsSorting { get; set; }

        [Browsable(false)]
		public bool TreeIsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (value != _isExpanded)
                {
                    // Only expanding opens the ancestors; collapsing leaves them as they are.
                    if (value)
                    {
                        ExpandAncestors();
                    }

                    _isExpanded = value;
                    NotifyOfPropertyChange("TreeIsExpanded");
                }
            }
        }

        [Browsable(false)]
        public OwnerObservableCollection<TreeItemViewModel> TreeChildren { get; private set; }

        protected override void OnActivate()
        {
            // Activating the view model also selects it in the tree.
            TreeIsSelected = true;
            base.OnActivate();
        }

		public virtual void LoadChildren()
		{
            // The base version only sorts; overrides that load children lazily can call it to
            // order them afterwards.
            Sort();
		}

        [Browsable(false)]
        public virtual bool CanOpen
        {
            get
            {
                return _canOpen;
            }
        }

        [Browsable(false)]
		public bool TreeIsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Assignments are ignored while this item is sorting, so reordering cannot change
                // its selection.
                if (_isSelected != value && !IsSorting)
                {
                    _isSelected = value;

                    ExpandAncestors();

                    NotifyOfPropertyChange("TreeIsSelected");


                    ProjectViewModel project = ProjectExplorer.Project;
                        // Deselecting clears the project's TreeSelectedItem whichever item it
                        // holds, so when selection moves, deselecting the old item after selecting
                        // the new one leaves no selection.
                        using (new TreeItemSelectedContext())
                        {
                            if (value)
                            {
                                project.TreeSelectedItem = this;
                            }
                            else
                            {
                                project.TreeSelectedItem = null;
                            }     
                        }


                    OnSelectionChanged();
                    // The inspector follows only visible items. Deselecting clears it only if it
                    // is still showing this item.
                    if (TreeIsVisible)
                    {
                        if (_isSelected)
                        {
                            Shell.InspectorSelectedViewModel = this;
                        }
                        else
                        {
                            if (Shell.InspectorSelectedViewModel == this)
                            {
                                Shell.InspectorSelectedViewModel = null;
                            }

                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public bool TreeIsEditable
		{
		    get
		    {
                return _isEditable;
		    }
            set
            {
                if (value != _isEditable)
                {
                    _isEditable = value;
                    NotifyOfPropertyChange("TreeIsEditable");
                }
            }
		}

        [Browsable(false)]
        public bool TreeIsEditing
		{
		    get
		    {
                return _isEditing;
		    }
            set
            {
                if (value != _isEditing)
                {
                    _isEditing = value;
                    NotifyOfPropertyChange("TreeIsEditing");
                }
            }
		}

        [Browsable(false)]
        public bool TreeIsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange("TreeIsEnabled");
                }
            }
        }

        [Browsable(false)]
        public bool TreeIsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (value != _isVisible)
                {
                    _isVisible = value;
                    NotifyOfPropertyChange("TreeIsVisible");
                }
            }
        }

        public virtual void Open()
		{
            Shell.OpenDocument(this);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            // Deselects before closing, so the project and the inspector stop referring to this
            // item.
            TreeIsSelected = false;
            if (IsInitialized)
            {
                Shell.CloseDocument(this);
            }
            base.OnUninitializeViewModel();
        }

        public void Sort()
        {
            // Re-entry guard: a nested call made while a sort is in progress returns at once.
            if (IsSorting)
                return;

            IsSorting = true;

            try
            {
                TreeChildren.IsNotifying = false;

                // The second OrderBy becomes the main key, and LINQ's stable sort keeps name order
                // among ties. For example, "Zeta" (0), "Beta" (-1) and "Alpha*" (-1) become Zeta,
                // Alpha*, Beta.
                TreeItemViewModel[] children = TreeChildren.OrderBy(ti => ti.DisplayName.TrimEnd('*')).OrderBy(ti => ti.SortOrder >= 0 ? ti.SortOrder : Int32.MaxValue).ToArray();

                bool noChange = true;
                // Compares by reference; if the order is unchanged, notifications are switched
                // back on and nothing is rebuilt.
                for (int i = 0; i < TreeChildren.Count; i++)
                {
                    if (TreeChildren[i] != children[i])
                    {
                        noChange = false;
                        break;
                    }
                }

                if (noChange)
                {
                    TreeChildren.IsNotifying = true;
                    return;
                }

                // Only a selected item that is a direct child of this one is remembered, so that
                // it can be reselected after the rebuild.
                TreeItemViewModel selectedChild = ProjectExplorer.Project.TreeSelectedItem;
                if (selectedChild != null && selectedChild.ParentViewModel != this)
                {
                    selectedChild = null;
                }

                TreeChildren.Clear();
                TreeChildren.AddRange(children);

                TreeChildren.IsNotifying = true;
                // Before initialization there is no view to refresh, so the single Refresh is
                // skipped.
                if (IsViewModelInitialized)
                {
                    TreeChildren.Refresh();
                }

                // From now on OnChildrenChanged stops mapping changes by source index.
                _wasSorted = true;

                if (selectedChild != null)
                {
                    // Reselects the child in case the rebuild cleared its selection; if it is
                    // still selected, the setter does nothing.
                    selectedChild.TreeIsSelected = true;
                }
            }
            finally
            {
                IsSorting = false;
            }
        }

        /// <summary>
        /// Orders by Label and rebuilds the collection.
        /// </summary>
        public void SortTreeMenuItems()
        {
            TreeItemMenuViewModel[] menu = TreeMenuItems.OrderBy(m => m.Label).ToArray();
            TreeMenuItems.Clear();
            TreeMenuItems.AddRange(menu);
        }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Depth-first search, checking each child before that child's own subtree; returns null
        /// when nothing in this subtree is selected.
        /// </summary>
        public TreeItemViewModel FindSelection()
        {
            if (TreeIsSelected)
            {
                return this;
            }

            foreach (TreeItemViewModel child in TreeChildren)
            {
                if (child.TreeIsSelected)
                {
                    return child;
                }

                TreeItemViewModel selected = child.FindSelection();
                if (selected != null)
                {
                    return selected;
                }
            }

            return null;
        }

        public void BuildExpandedTreeInfo(ExpandedTreeInfo expandedTreeInfo, string parentTreePath)
		{
		    // Name falls back to DisplayName, then to the type name. For example, an unnamed child
		    // shown as "Images" under root "Project" is stored as "Project\Images".
		    String path = String.IsNullOrEmpty(Name) ? DisplayName : Name;
		    if (String.IsNullOrEmpty(path))
		    {
                path = GetType().Name;
            }
            String fullPath = parentTreePath == null
                                  ? path
                                  : parentTreePath + "\\" + path;

            if (TreeIsExpanded)
		    {
				expandedTreeInfo.ExpandedPaths.Add(fullPath);
			}
		    // SelectedPath is overwritten at each selected node, so the last one visited in
		    // depth-first order is the one kept.
		    if (TreeIsSelected)
		    {
				expandedTreeInfo.SelectedPath = fullPath;
			}


            foreach (TreeItemViewModel treeItem in this.TreeChildren)
				treeItem.BuildExpandedTreeInfo(expandedTreeInfo, fullPath);
		}

        /// <summary>
        /// Expands matching items but does not select any; it returns the match instead, so the
        /// caller chooses when to select it. A match found later in the walk replaces an earlier
        /// one.
        /// </summary>
        public TreeItemViewModel ExpandExpandedTreeInfo(ExpandedTreeInfo expandedTreeInfo, string parentTreePath)
		{
		    String path = String.IsNullOrEmpty(Name) ? DisplayName : Name;
		    if (String.IsNullOrEmpty(path))
		    {
                path = GetType().Name;
		    }
            String fullPath = parentTreePath == null
                                  ? path
                                  : parentTreePath + "\\" + path;
            TreeItemViewModel itemToSelect = null;

		    if (expandedTreeInfo.ExpandedPaths.Contains(fullPath))
		    {
				TreeIsExpanded = true;
			}
		    if (expandedTreeInfo.SelectedPath == fullPath)
		    {
                itemToSelect = this;
            }


            foreach (TreeItemViewModel treeItem in this.TreeChildren)
		    {
                TreeItemViewModel child = treeItem.ExpandExpandedTreeInfo(expandedTreeInfo, fullPath);
                if (child != null)
		        {
                    itemToSelect = child;
                }
            }

            return itemToSelect;
		}

        protected void UpdateForeignTree(TreeItemViewModel parent, NotifyCollectionChangedEventArgs e)
        {
            // Applies this change to another parent's TreeChildren with index-based mapping,
            // whatever that parent's sort state.
            parent.OnChildrenChanged(e, useStartingIndex: true);
        }

        /// <summary>
        /// Checks whether a child can be removed.
        /// </summary>
        /// <param name="viewModel">A child to be removed.</param>
        /// <returns>True, if the <paramref name="viewModel"/> can be removed.</returns>
        public override bool CanRemoveChild(IViewModel viewModel)
        {
            // Removal also requires the project explorer to be active.
            return base.CanRemoveChild(viewModel) &&
                   IoC.Get<IProjectExplorer>().IsActive;
        }

        protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnChildrenChanged(e);
            // Source indexes are used only until the first reorder: after Sort, TreeChildren
            // positions no longer match Children.
            OnChildrenChanged(e, !_wasSorted);
        }

        protected virtual void OnSelectionChanged()
		{
		}

        protected virtual void OnTreeItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

        /// <summary>
        /// Translates one Children change into TreeChildren. Each tree child it adds is subscribed
        /// to OnTreeItemPropertyChanged, and each one it removes is unsubscribed.
        /// </summary>
        protected void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e, bool useStartingIndex)
		{
			switch (e.Action)
			{
		        case NotifyCollectionChangedAction.Add:
		            {
		                // Consecutive items keep their order. With NewStartingIndex 2 and two new
		                // items, they are inserted at 2 and 3.
		                int startingIndex = e.NewStartingIndex;
		                foreach (ViewModel viewModel in e.NewItems.OfType<ViewModel>())
		                {
		                    // Children that are not tree items get a new
		                    // NonTreeItemAdapterViewModel so they can appear in TreeChildren.
		                    TreeItemViewModel treeItemViewModel = viewModel as TreeItemViewModel ?? new NonTreeItemAdapterViewModel(viewModel);

		                    // Signal that the view model has changed and the view should be updated.
		                    treeItemViewModel.PropertyChanged += OnTreeItemPropertyChanged;

		                    if (useStartingIndex)
		                    {
		                        TreeChildren.Insert(startingIndex, treeItemViewModel);
		                        startingIndex++;
		                    }
		                    else
		                    {
		                        TreeChildren.Add(treeItemViewModel);
		                    }
		                }
		                break;
		            }
		        case NotifyCollectionChangedAction.Remove:
		            {
                        // The direct index removal is used only for a single item at a known index
                        // in an unsorted list. Every other case searches for the item.
                        if (useStartingIndex  && e.OldItems.Count == 1
                            && e.OldStartingIndex >= 0)
		                {
		                    TreeChildren[e.OldStartingIndex].PropertyChanged -= OnTreeItemPropertyChanged;
		                    TreeChildren.RemoveAt(e.OldStartingIndex);
                        }
                        else
		                {
		                    foreach (ViewModel viewModel in e.OldItems.OfType<ViewModel>())
		                    {
		                        TreeItemViewModel treeViewItem = viewModel as TreeItemViewModel;
		                        if (treeViewItem != null)
		                        {
		                            treeViewItem.PropertyChanged -= OnTreeItemPropertyChanged;
		                            TreeChildren.Remove(treeViewItem);
		                        }
		                        else
		                        {
		                            // Adapters are found by scanning for the first entry whose
		                            // Equals matches the removed view model; if none matches,
		                            // nothing is removed.
		                            int oldIndex = 0;
		                            while (oldIndex < TreeChildren.Count)
		                            {
		                                if (TreeChildren[oldIndex].Equals(viewModel))
                                        {
		                                    break;
                                        }
		                                oldIndex++;
		                            }
		                            if (oldIndex < TreeChildren.Count)
		                            {
		                                TreeChildren[oldIndex].PropertyChanged -= OnTreeItemPropertyChanged;
		                                TreeChildren.RemoveAt(oldIndex);
		                            }
		                        }
                            }
		                }
                        break;
		            }
		        case NotifyCollectionChangedAction.Move:
		            {
		                // Moves by the source indexes only while TreeChildren is still in the
		                // same order as Children; once sorted, tree order ignores source moves.
		                if (useStartingIndex)
		                {
		                    TreeChildren.Move(e.OldStartingIndex, e.NewStartingIndex);
		                }
		                break;
		            }
		        case NotifyCollectionChangedAction.Reset:
		            {
                        // Rebuilds from GetChildren with notifications off, then raises a single
                        // Refresh.
                        TreeChildren.IsNotifying = false;
                        TreeChildren.Clear();
                        foreach (ViewModel viewModel in this.GetChildren<ViewModel>())
                        {
		                    TreeItemViewModel treeItemViewModel = viewModel as TreeItemViewModel ?? new NonTreeItemAdapterViewModel(viewModel);

		                    // Signal that the view model has changed and the view should be updated.
		                    treeItemViewModel.PropertyChanged -= OnTreeItemPropertyChanged;
		                    // Unsubscribing first keeps a tree item that survives the reset from
		                    // being subscribed twice.
		                    treeItemViewModel.PropertyChanged += OnTreeItemPropertyChanged;

                            TreeChildren.Add(treeItemViewModel);
                        }
                        TreeChildren.IsNotifying = true;
                        TreeChildren.Refresh();
		                break;
		            }
		    }


		    // HasVisibleItems notifications are skipped while the application is opening.
		    if (!ViewModel.Shell.ApplicationService.IsAppOpening)
            {
                NotifyOfPropertyChange("HasVisibleItems");
		    }


			// Notify the base class to propagate the change.
			base.OnChildrenChanged(e);
		}

        protected void ExpandAncestors()
        {
            // Returns early while the app is opening, when this item is already expanded, or when
            // its nearest TreeItemViewModel ancestor is already expanded. It also returns when
            // there is no such ancestor, because the ?? true default applies.
            if (Shell.ApplicationService.IsAppOpening || TreeIsExpanded || (this.GetAncestorViewModel<TreeItemViewModel>()?.TreeIsExpanded ?? true))
            {
                return;
            }

            foreach (TreeItemViewModel ancestor in this.GetAncestors().Reverse().OfType<TreeItemViewModel>())
            {
                // Each assignment runs the ancestor's own setter, which calls ExpandAncestors for
                // that ancestor too.
                ancestor.TreeIsExpanded = true;
            }
        }
    }
}
