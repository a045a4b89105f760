/*
 * A tree node holding child view models of one type, kept sorted unless IsSortedCollection is off.
 * Changes to Children arrive through OnChildrenChanged. It forwards adds and removes to the OnAdd
 * and OnRemove delegates, re-sorts, and marks the node dirty outside application opening. It also
 * expands the node and selects a single newly added, initialized child. A Paste tree menu item,
 * registered during initialization, takes the one clipboard item and either hands it to the paste
 * override or adds its clone as a child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using Caliburn.Micro;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public class CollectionViewModel<TViewModel> : TreeItemViewModel, ICollectionViewModel<TViewModel>, ICollectionDerivedViewModel<TViewModel>
    where TViewModel : IViewModel
  {
    private string _name = null;
    private Uri _iconSource = null;
    private bool _isNodeVisible = true;
    private bool _isSortedCollection = true;
    protected Action<ICloneableViewModel> _pasteOverride = null;


    [Browsable(false)]
    public override string Name
    {
      // A null or empty stored name defers to the base Name, so setting Name to null restores the
      // inherited value.
      get
      {
        if (string.IsNullOrEmpty(_name))
          return base.Name;

        return _name;
      }
      set
      {
        if (_name != value)
        {
          _name = value;
          DirtyNotifyOfPropertyChange("Name");
        }
      }
    }


    [Browsable(true)]
    [DisplayName("Name")]
    [ReadOnly(true)]
    public override string DisplayName
    {
      get { return base.DisplayName; }
      set { base.DisplayName = value; }
    }


    public override Uri IconSource
    {
      get { return _iconSource; }
      set
      {
        if (_iconSource != value)
        {
          _iconSource = value;
          NotifyOfPropertyChange("IconSource");
        }
      }
    }


    public override bool CanOpen
    {
      get { return false; }
    }


    public Func<Type, bool> CanPasteType { get; private set; }
    public Action<TViewModel, int> OnAdd;
    public Action<TViewModel> OnRemove;


    [Browsable(false)]
    public bool ExpandOnAdd { get; set; } = true;


    [Browsable(false)]
    public bool IsNodeVisible
    {
      get { return _isNodeVisible; }
      // Hiding the node also hides it in the tree and turns sorting off. Showing it turns sorting
      // back on, which sorts at once.
      set
      {
        _isNodeVisible = value;
        TreeIsVisible = value;
        IsSortedCollection = value;
      }
    }


    [Browsable(false)]
    public bool IsSortedCollection
    {
      get { return _isSortedCollection; }
      set
      {
        // Turning sorting on sorts immediately. Turning it off leaves the current order as it is.
        if (_isSortedCollection != value)
        {
          _isSortedCollection = value;

          if (value == true)
          {
            Sort();
          }

          DirtyNotifyOfPropertyChange("IsSortedCollection");
        }
      }
    }


    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set { base.IsEnabled = value; }
    }


    /// <summary>
    /// These flags let OnChildrenChanged skip walking the changed items when no delegate is
    /// attached. Subclasses can override them so that their OnAdded or OnRemoved overrides still
    /// run.
    /// </summary>
    [Browsable(false)]
    protected virtual bool OnAddedNeeded { get { return OnAdd != null; } }
    [Browsable(false)]
    protected virtual bool OnRemovedNeeded { get { return OnRemove != null; } }


    /// <summary>
    /// iconSource is resolved into a Uri through ImageSourceHelper. A null canPasteType lets
    /// CanPaste accept any type that passes its other checks, because of the ?? true fallback.
    /// </summary>
    public CollectionViewModel(string iconSource, Func<Type, bool> canPasteType = null, Action<ICloneableViewModel> pasteOverride = null) : base(false)
    {
      _iconSource = ImageSourceHelper.GetResource(iconSource);
      CanPasteType = canPasteType;
      _pasteOverride = pasteOverride;
    }


    /// <summary>
    /// Only instances deriving from ViewModel can enter Children, so any other TViewModel
    /// implementation throws InvalidOperationException.
    /// </summary>
    public void Add(TViewModel viewModel)
    {
      var vm = viewModel as ViewModel;

      if (vm == null)
      {
        throw new InvalidOperationException("viewModel is not a ViewModel");
      }

      Children.Add(vm);
    }


    /// <summary>
    /// Loading children only re-sorts the existing children, and only when sorting is on.
    /// </summary>
    public override void LoadChildren()
    {
      if (IsSortedCollection == true)
        Sort();
    }


    protected override void OnInitializeViewModel()
    {
      // The Paste menu item is registered before the base initialization runs. Its enabled state
      // comes from CanPaste each time it is queried.
      TreeMenuItems.Add(
        new TreeItemMenuViewModel()
        {
          Name = "Paste",
          Label = "Paste",
          CanExecuteAction = () => { return CanPaste(); },
          ExecuteAction = () => { Paste(); }
        }
      );

      base.OnInitializeViewModel();
    }


    protected override void OnInitializedViewModel()
    {
      base.OnInitializedViewModel();
    }


    protected virtual void OnAdded(TViewModel viewModel, int index)
    {
      OnAdd?.Invoke(viewModel, index);
    }


    protected virtual void OnRemoved(TViewModel viewModel)
    {
      OnRemove?.Invoke(viewModel);
    }


    protected virtual void OnMoved(IEnumerable<TViewModel> items, int oldIndex, int newIndex)
    {
    }


    protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
    {
      if (e.Action == NotifyCollectionChangedAction.Add)
      {
        if (OnAddedNeeded == true)
        {
          // Indices are handed out consecutively from the event's starting index. For example, two
          // items added at index 3 are reported as 3 and 4.
          var index = e.NewStartingIndex;
          foreach (var item in e.NewItems.OfType<TViewModel>())
          {
            OnAdded(item, index++);
          }
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        if (OnRemovedNeeded == true)
        {
          foreach (var item in e.OldItems.OfType<TViewModel>())
          {
            OnRemoved(item);
          }
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Move)
      {
        // Moves always reach OnMoved, which does nothing unless a subclass overrides it.
        OnMoved(e.OldItems.OfType<TViewModel>(), e.OldStartingIndex, e.NewStartingIndex);
      }

      // The overload with a flag receives true only when sorting is off.
      OnChildrenChanged(e, !IsSortedCollection);

      // No re-sort happens here before the view model is initialized.
      if (IsSortedCollection == true && IsViewModelInitialized == true)
        Sort();

      // Changes made while the application is opening do not mark the node dirty.
      if (Shell.ApplicationService.IsAppOpening == false)
        IsDirty = true;

      if (Shell.ApplicationService.IsAppOpening == false && Shell.ApplicationService.IsAppChanging == false && ExpandOnAdd == true)
      {
        if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Move)
        {
          // Only a single-item add or move of an initialized tree item expands this node. An
          // already selected item is first deselected, so the selection is re-applied through a
          // false-to-true change.
          if (e.NewItems.Count == 1 && e.NewItems[0] is TreeItemViewModel tevm && tevm.IsViewModelInitialized == true)
          {
            TreeIsExpanded = true;

            if (tevm.TreeIsSelected == true)
            {
              tevm.TreeIsSelected = false;
            }

            tevm.TreeIsSelected = true;
          }
        }
      }
    }


    protected override void OnTreeItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A child's DisplayName change re-sorts the collection. DynamicViewModel children and
      // changes made while the application is opening are excluded.
      if (Shell.ApplicationService.IsAppOpening == false && IsSortedCollection == true && IsViewModelInitialized == true &&
          e.PropertyName == "DisplayName" && (TypeHelper.IsInstanceOfGenericType(typeof(DynamicViewModel<>), sender) == false))
      {
        Sort();
      }
    }


    protected virtual bool CanPaste()
    {
      if (IsEnabled == false)
      {
        return false;
      }

      // make sure clipboard service is setup
      IoC.Get<WindowsClipboardService>();
      var clipboard = IoC.Get<ClipboardService>();

      // Pasting needs clipboard items that are cloneable and assignable to TViewModel, and
      // approval from CanPasteType when one was supplied.
      if (typeof(ICloneableViewModel).IsAssignableFrom(clipboard.GetItemsType()) &&
          clipboard.HasItems == true &&
          typeof(TViewModel).IsAssignableFrom(clipboard.GetItemsType()) &&
          (CanPasteType?.Invoke(clipboard.GetItemsType()) ?? true))
      {
        // Single throws unless the clipboard holds exactly one item. An uninitialized item clears
        // the clipboard and disables pasting.
        var data = clipboard.Get<TViewModel>().Single();

        if (data.IsViewModelInitialized == false)
        {
          clipboard.Clear();
          return false;
        }

        return true;
      }

      return false;
    }


    protected virtual void Paste()
    {
      var clipboard = IoC.Get<ClipboardService>();
      // Relies on CanPaste having approved the clipboard content. The clone receives this
      // collection as its argument.
      var data = clipboard.Get<ICloneableViewModel>().Single();

      if (_pasteOverride != null)
      {
        _pasteOverride(data);
      }
      else
      {
        Children.Add(data.Clone(this));
      }
    }


    IEnumerator<TViewModel> IEnumerable<TViewModel>.GetEnumerator()
    {
      // Both enumerators yield only those children that are of type TViewModel.
      return GetChildren<TViewModel>().GetEnumerator();
    }


    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetChildren<TViewModel>().GetEnumerator();
    }
  }
}
