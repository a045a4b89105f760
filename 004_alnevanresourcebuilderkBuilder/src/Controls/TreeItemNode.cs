/*
 * Wraps a TreeDataBase or TreeItemViewModel as a SharpTreeNode and keeps selection, expansion and
 * visibility in sync both ways through two PropertyChanged handlers. Child nodes are built in the
 * constructor for non-lazy nodes, or in LoadChildren once the view model has loaded its children.
 * Children_CollectionChanged maps view-model collection changes onto Children by index. Delete,
 * copy and paste for TreeItemViewModel go to its "Remove", "Copy" and "Paste" menu items. Unload
 * detaches a node and clears ViewModel, and it is called on every node removed or reset here.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.TreeView;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public sealed partial class TreeItemNode : SharpTreeNode
{
    /// <summary>
    /// Null after Unload, which is why most members below read it through as-casts, ?. or null
    /// checks.
    /// </summary>
    public ViewModel ViewModel { get; private set; }

    /// <summary>
    /// True when the node started lazy, so the constructor did not build children and LoadChildren
    /// will.
    /// </summary>
    public bool IsLazyLoaded { get; private set; }

    public override object Text => ViewModel?.DisplayName;

    public override object ToolTip => (ViewModel as TreeItemViewModel)?.TreeDescription;

    public override object Icon
    {
        get
        {
            var iconSource = ViewModel?.IconSource;
            // The icon counts only if the resource list holds "resources/" plus the lowercased
            // file name of its path. Example: …/Icons/Folder.PNG is looked up as
            // "resources/folder.png". Otherwise a TreeItemViewModel gets the shared default icon
            // and any other view model gets none.
            if (iconSource != null && ResourceHelper.GetResourceNames().Contains("resources/" + System.IO.Path.GetFileName(iconSource.LocalPath).ToLower()))
            {
                return iconSource;
            }
            if (ViewModel is TreeItemViewModel)
            {
                return _defaultIcon;
            }
            return null;
        }
    }

    /// <summary>
    /// The TreeItemViewModel status icon wins, and the TreeDataBase one is used only when the first
    /// is null.
    /// </summary>
    public object StatusIcon => (ViewModel as TreeItemViewModel)?.StatusIconSource ?? (ViewModel as TreeDataBase)?.StatusIconSource;

    public override bool ShowExpander
    {
        get
        {
            // A TreeDataBase can hide the expander even when the node has children.
            if (ViewModel is TreeDataBase treeData && !treeData.ExpanderVisible)
            {
                return false;
            }
            return base.ShowExpander;
        }
    }

    public bool ShowStatusIcon
    {
        get
        {
            // AlwaysShowStatusIcon forces true even when StatusIcon is null.
            if (ViewModel is TreeDataBase treeData && treeData.AlwaysShowStatusIcon)
            {
                return true;
            }
            return StatusIcon != null;
        }
    }

    public override bool HasChildren
    {
        get
        {
            // False from either view model type forces no children, while null (another view model
            // type) falls through to the base answer.
            if ((ViewModel as TreeDataBase)?.HasVisibleItems == false)
            {
                return false;
            }
            if ((ViewModel as TreeItemViewModel)?.HasVisibleItems == false)
            {
                return false;
            }
            return base.HasChildren;
        }
    }

    /// <summary>
    /// Menu items are refreshed before the base call so the shown menu reflects current state.
    /// </summary>
    public override void ShowContextMenu(ContextMenuEventArgs e)
    {
        (ViewModel as TreeItemViewModel)?.TreeMenuItems.Refresh();
        (ViewModel as TreeDataBase)?.TreeMenuItems.Refresh();
        base.ShowContextMenu(e);
    }

    /// <summary>
    /// Both handlers are attached before the state is copied in, so any change notification from
    /// the assignments below writes the same value straight back to the view model.
    /// </summary>
    public TreeItemNode(ViewModel viewModel)
    {
        ViewModel = viewModel;
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        PropertyChanged += TreeItemNode_PropertyChanged;

        if (ViewModel is TreeDataBase treeData)
        {
            LazyLoading = treeData.IsLazyLoading;
            IsLazyLoaded = LazyLoading;
            IsExpanded = treeData.IsExpanded;
            IsSelected = treeData.IsSelected;
            IsHidden = !treeData.IsVisible;
        }
        else if (ViewModel is TreeItemViewModel treeItem)
        {
            // A TreeItemViewModel node always starts lazy, so its children are built only through
            // LoadChildren.
            LazyLoading = true;
            IsLazyLoaded = LazyLoading;
            IsExpanded = treeItem.TreeIsExpanded;
            IsSelected = treeItem.TreeIsSelected;
            IsHidden = !treeItem.TreeIsVisible;
        }

        // Only non-lazy TreeDataBase nodes build their children here.
        if (!IsLazyLoaded)
        {
            AddChildren();
        }
    }

    /// <summary>
    /// Unsubscribes from the view model before clearing it so later view-model events cannot reach
    /// a node whose ViewModel is null.
    /// </summary>
    public void Unload()
    {
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        RemoveChildren();
        ViewModel = null;
    }

    public override bool CanDelete(SharpTreeNode[] nodes)
    {
        if (ViewModel is TreeItemViewModel treeItem)
        {
            // Deletion is allowed only if a "Remove" menu item exists and can execute, and a
            // missing item gives false.
            return treeItem.TreeMenuItems.FirstOrDefault(tmi => tmi?.Name == "Remove")?.CanExecute ?? false;
        }
        return base.CanDelete(nodes);
    }

    public override void Delete(SharpTreeNode[] nodes)
    {
        if (ViewModel is TreeItemViewModel treeItem)
        {
            treeItem.TreeMenuItems.FirstOrDefault(tmi => tmi?.Name == "Remove")?.Execute();
            return;
        }
        base.Delete(nodes);
    }

    public override bool CanCopy(SharpTreeNode[] nodes)
    {
        if (ViewModel is TreeItemViewModel treeItem)
        {
            return treeItem.TreeMenuItems.FirstOrDefault(tmi => tmi?.Name == "Copy")?.CanExecute ?? false;
        }
        return base.CanCopy(nodes);
    }

    public override void Copy(SharpTreeNode[] nodes)
    {
        if (ViewModel is TreeItemViewModel treeItem)
        {
            treeItem.TreeMenuItems.FirstOrDefault(tmi => tmi?.Name == "Copy").Execute();
            return;
        }
        base.Copy(nodes);
    }

    public override bool CanPaste(IDataObject data)
    {
        if (ViewModel is TreeItemViewModel treeItem)
        {
            return treeItem.TreeMenuItems.FirstOrDefault(tmi => tmi?.Name == "Paste")?.CanExecute ?? false;
        }
        return base.CanPaste(data);
    }

    public override void Paste(IDataObject data)
    {
        if (ViewModel is TreeItemViewModel treeItem)
        {
            treeItem.TreeMenuItems.FirstOrDefault(tmi => tmi?.Name == "Paste").Execute();
            return;
        }
        base.Paste(data);
    }

    /// <summary>
    /// The view model fills its own children first, then AddChildren turns them into nodes. Other
    /// view model types load nothing.
    /// </summary>
    protected override void LoadChildren()
    {
        if (ViewModel is TreeDataBase treeData)
        {
            treeData.LoadChildren();
            AddChildren();
            return;
        }

        if (ViewModel is TreeItemViewModel treeItem)
        {
            treeItem.LoadChildren();
            AddChildren();
            return;
        }
    }

    /// <summary>
    /// Mirrors one view-model collection change onto Children at the same index.
    /// </summary>
    private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
                var addIndex = e.NewStartingIndex;
                foreach (ViewModel vm in e.NewItems.Cast<ViewModel>())
                {
                    // Under a TreeItemViewModel parent only TreeItemViewModel children get nodes,
                    // while other parents accept any ViewModel. The index advances only for
                    // inserted nodes. Example: NewStartingIndex 2 with [A, B] puts A at 2 and B at
                    // 3.
                    if (!(ViewModel is TreeItemViewModel) || vm is TreeItemViewModel)
                    {
                        var treeItemNode = new TreeItemNode(vm);
                        Children.Insert(addIndex, treeItemNode);
                        addIndex += 1;
                    }
                }
                break;

            case NotifyCollectionChangedAction.Remove:
                var removeIndex = e.OldStartingIndex;
                foreach (object vm in e.OldItems)
                {
                    if (!(ViewModel is TreeItemViewModel) || vm is TreeItemViewModel)
                    {
                        // The same index is reused because each removal shifts later nodes down.
                        // Example: OldStartingIndex 1 with two items removes the nodes at 1 and
                        // then 2. An index of -1 (position unknown) removes nothing.
                        if (removeIndex > -1)
                        {
                            ((TreeItemNode)Children[removeIndex]).Unload();
                            Children.RemoveAt(removeIndex);
                        }
                    }
                }
                break;

            case NotifyCollectionChangedAction.Move:
                // Moves a single node from the old index to the new one.
                var item = Children[e.OldStartingIndex];
                Children.RemoveAt(e.OldStartingIndex);
                Children.Insert(e.NewStartingIndex, item);
                break;

            case NotifyCollectionChangedAction.Reset:
                // Reset unloads every node, then rebuilds from TreeChildren for a
                // TreeItemViewModel or from Children for any other view model.
                foreach (TreeItemNode child in Children.Cast<TreeItemNode>())
                {
                    child.Unload();
                }
                Children.Clear();

                if (ViewModel is TreeItemViewModel treeItemVm)
                {
                    foreach (TreeItemViewModel treeItemChild in treeItemVm.TreeChildren)
                    {
                        var treeItemNode = new TreeItemNode(treeItemChild);
                        Children.Add(treeItemNode);
                    }
                    break;
                }
                foreach (ViewModel vm in ViewModel.Children.Cast<ViewModel>())
                {
                    var treeItemNode = new TreeItemNode(vm);
                    Children.Add(treeItemNode);
                }
                break;
        }
    }

    /// <summary>
    /// Pushes node state into the view model. TreeDataBase uses its own property names, and any
    /// other non-null view model is cast to TreeItemViewModel.
    /// </summary>
    private void TreeItemNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(IsSelected):
                if (ViewModel is TreeDataBase treeData)
                {
                    treeData.IsSelected = IsSelected;
                }
                else if (ViewModel is not null)
                {
                    ((TreeItemViewModel)ViewModel).TreeIsSelected = IsSelected;
                }
                break;

            case nameof(IsExpanded):
                if (ViewModel is TreeDataBase treeData2)
                {
                    treeData2.IsExpanded = IsExpanded;
                }
                else if (ViewModel is not null)
                {
                    ((TreeItemViewModel)ViewModel).TreeIsExpanded = IsExpanded;
                }
                break;

            case nameof(IsHidden):
                // IsHidden is stored inverted as IsVisible or TreeIsVisible.
                if (ViewModel is TreeDataBase treeData3)
                {
                    treeData3.IsVisible = !IsHidden;
                }
                else if (ViewModel is not null)
                {
                    ((TreeItemViewModel)ViewModel).TreeIsVisible = !IsHidden;
                }
                break;
        }
    }

    /// <summary>
    /// The reverse direction: view-model changes set node state, which fires
    /// TreeItemNode_PropertyChanged and writes the same value back.
    /// </summary>
    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(Caliburn.Micro.Screen.DisplayName):
                RaisePropertyChanged(nameof(Text));
                break;

            case nameof(TreeDataBase.IsSelected):
                if (ViewModel is TreeDataBase treeData)
                {
                    IsSelected = treeData.IsSelected;
                }
                break;

            case nameof(TreeDataBase.IsVisible):
                IsHidden = !((TreeDataBase)ViewModel).IsVisible;
                break;

            case nameof(TreeDataBase.IsExpanded):
                IsExpanded = ((TreeDataBase)ViewModel).IsExpanded;
                break;

            case nameof(TreeItemViewModel.TreeIsExpanded):
                IsExpanded = ((TreeItemViewModel)ViewModel).TreeIsExpanded;
                break;

            case nameof(TreeItemViewModel.TreeIsSelected):
                IsSelected = ((TreeItemViewModel)ViewModel).TreeIsSelected;
                break;

            case nameof(TreeItemViewModel.TreeIsVisible):
                IsHidden = !((TreeItemViewModel)ViewModel).TreeIsVisible;
                break;

            // An icon change also refreshes ShowIcon, which depends on Icon.
            case nameof(Gemini.Framework.LayoutItemBase.IconSource):
                RaisePropertyChanged(nameof(Icon));
                RaisePropertyChanged(nameof(ShowIcon));
                break;

            case nameof(TreeItemViewModel.StatusIconSource):
                RaisePropertyChanged(nameof(StatusIcon));
                RaisePropertyChanged(nameof(ShowStatusIcon));
                break;

            case nameof(TreeItemViewModel.HasVisibleItems):
                RaisePropertyChanged(nameof(HasChildren));
                RaisePropertyChanged(nameof(ShowExpander));
                break;

            // Any other property name is forwarded unchanged so bindings on the node can use
            // view-model property names.
            default:
                RaisePropertyChanged(e.PropertyName);
                break;
        }
    }

    /// <summary>
    /// One default icon URI is shared by all nodes and used when a TreeItemViewModel has no icon
    /// found in resources.
    /// </summary>
    public static readonly System.Uri _defaultIcon = ImageSourceHelper.GetResource("Default.png");
}
