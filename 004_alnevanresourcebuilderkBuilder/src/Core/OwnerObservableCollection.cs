/*
 * An ObservableCollection that reports each change first to an optional owner callback and then,
 * on the UI thread, to its subscribers. Switching IsNotifying off silences both. AddRange uses
 * this to insert many items quietly and then sends a single Reset through Refresh. Subscribed
 * handlers are also tracked, so the UI dispatch is skipped when nobody listens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Core
{
  public class OwnerObservableCollection<T> : ObservableCollection<T>
  {
    public override event NotifyCollectionChangedEventHandler CollectionChanged
    {
      // Add collection changed events to a new collection changed event handler
      add
      {
        base.CollectionChanged += value;

        // The handler set is created on the first subscription and lets OnCollectionChanged tell
        // whether anyone is listening.
        if (_collectionChanged == null)
        {
          _collectionChanged = new HashSet<NotifyCollectionChangedEventHandler>();
        }

        _collectionChanged.Add(value);
      }

      // Remove collection changed events to a new collection changed event handler
      remove
      {
        base.CollectionChanged -= value;
        _collectionChanged?.Remove(value);
      }
    }

    public bool IsNotifying { get; set; } = true;

    private Action<NotifyCollectionChangedEventArgs> _owner = null;
    private HashSet<NotifyCollectionChangedEventHandler> _collectionChanged = null;

    public OwnerObservableCollection() : base() { }
    public OwnerObservableCollection(IEnumerable<T> collection) : base(collection) { }

    public OwnerObservableCollection(Action<NotifyCollectionChangedEventArgs> owner)
    {
      _owner = owner;
    }

    public OwnerObservableCollection(Action<NotifyCollectionChangedEventArgs> owner, IEnumerable<T> collection) : base(collection)
    {
      _owner = owner;
    }


    public void AddRange(IEnumerable<T> items)
    {
      // The previous IsNotifying value is restored afterwards, so a call made while notifications
      // are off stays silent and sends no Refresh.
      var isNotifying = IsNotifying;

      IsNotifying = false;
      var index = Count;

      foreach (var item in items)
      {
        // Items are appended from Count onward. For example, 3 existing items plus 2 new ones take
        // indices 3 and 4. Each insert returns early from OnCollectionChanged while notifications
        // are off.
        InsertItem(index++, item);
      }

      IsNotifying = isNotifying;

      if (IsNotifying == true)
        Refresh();
    }


    public void Refresh()
    {
      // Count, indexer and Reset notifications are raised on the UI thread. The Reset also reaches
      // the owner callback through OnCollectionChanged.
      Execute.OnUIThread(() =>
      {
        OnPropertyChanged(new PropertyChangedEventArgs("Count"));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
      });
    }


    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
      if (IsNotifying == false)
        return;

      // post the collection changed to our owner
      _owner?.Invoke(e);

      if (_collectionChanged?.Count > 0)
      {
        // Subscribers are notified through Caliburn.Micro's Execute on the UI thread.
        Execute.OnUIThread(() => base.OnCollectionChanged(e));
      }
      return;
    }
  }
}
