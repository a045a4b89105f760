/*
 * Presents several collections as one sequence, in the order they were given. It subscribes to
 * each source that raises change notifications. Each change is re-raised with its indices shifted
 * into the merged sequence, and the original, unshifted arguments are also published through the
 * event aggregator as a GroupNotifyChangedEventMessage. Enumeration goes through
 * GroupNotifyCollectionEnumerator.
 */
using Caliburn.Micro;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public sealed class GroupNotifyCollection : IEnumerable, INotifyCollectionChanged
  {
    private IEnumerable[] _collections = null;
    private IEventAggregator _eventAggregator = null;


    public GroupNotifyCollection(IEventAggregator eventAggregator, params IEnumerable[] collections)
    {
      _eventAggregator = eventAggregator;
      // The array is kept as given, so its order fixes the merged order. Subscriptions are never
      // removed.
      _collections = collections;

      foreach (var collection in _collections)
      {
        if (collection is INotifyCollectionChanged incc)
        {
          incc.CollectionChanged += CollectionChanged_CollectionChanged;
        }
      }
    }


    private void CollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Indices are shifted past the items of the collections before the sender, so they refer to
      // the merged sequence.
      CollectionChanged?.Invoke(this, OffsetArgs(sender, e));

      _eventAggregator.PublishOnCurrentThread(new GroupNotifyChangedEventMessage(e));
    }


    private NotifyCollectionChangedEventArgs OffsetArgs(object sender, NotifyCollectionChangedEventArgs e)
    {
      // The offset is the item count of every collection before the sender, counted when the event
      // fires. For example, with sources of 2 and 3 items, an add at index 1 of the second source
      // becomes index 3.
      var offset = _collections.TakeWhile(c => c != sender).Sum(c => c.Cast<object>().Count());

      // Negative indices, which mean the position is unknown, pass through unchanged.
      int shift(int index) => index < 0 ? index : index + offset;
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          return new NotifyCollectionChangedEventArgs(e.Action, e.NewItems, shift(e.NewStartingIndex));
        case NotifyCollectionChangedAction.Remove:
          return new NotifyCollectionChangedEventArgs(e.Action, e.OldItems, shift(e.OldStartingIndex));
        case NotifyCollectionChangedAction.Replace:
          return new NotifyCollectionChangedEventArgs(e.Action, e.NewItems, e.OldItems, shift(e.OldStartingIndex));
        case NotifyCollectionChangedAction.Move:
          return new NotifyCollectionChangedEventArgs(e.Action, e.NewItems, shift(e.NewStartingIndex), shift(e.OldStartingIndex));
        default:
          // Reset carries no index and is forwarded as it is.
          return e;
      }
    }


    IEnumerator IEnumerable.GetEnumerator()
    {
      return new GroupNotifyCollectionEnumerator(_collections);
    }


    public event NotifyCollectionChangedEventHandler CollectionChanged;


    public sealed class GroupNotifyChangedEventMessage
    {
      public NotifyCollectionChangedEventArgs Args { get; private set; }


      public GroupNotifyChangedEventMessage(NotifyCollectionChangedEventArgs args)
      {
        Args = args;
      }
    }
  }
}
