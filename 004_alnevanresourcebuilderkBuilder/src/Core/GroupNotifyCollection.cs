using Caliburn.Micro;
using System.Collections;
using System.Collections.Specialized;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  /// <summary>
  /// Presents several collections as one sequence and forwards every change from any of them.
  /// </summary>
  public sealed class GroupNotifyCollection : IEnumerable, INotifyCollectionChanged
  {
    private IEnumerable[] _collections = null;
    private IEventAggregator _eventAggregator = null;


    public GroupNotifyCollection(IEventAggregator eventAggregator, params IEnumerable[] collections)
    {
      _eventAggregator = eventAggregator;
      _collections = collections;

      // Only collections that raise change notices are forwarded; the rest are read when
      // enumerated.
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
      // Args are passed on unchanged, so indices stay relative to the source collection, not the
      // merged sequence.
      CollectionChanged?.Invoke(this, e);

      // Also publishes the change on the event aggregator for listeners not bound to this
      // collection.
      _eventAggregator.PublishOnCurrentThread(new GroupNotifyChangedEventMessage(e));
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
