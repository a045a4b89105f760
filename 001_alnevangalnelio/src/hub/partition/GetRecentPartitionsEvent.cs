/*
 * Describes a hub event whose payload is an ordered list of partitions. Partition adds them one at
 * a time under the Partitions key, and onPropertiesSet rebuilds the list when the event is made
 * from existing properties.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
   public class GetRecentPartitionsEvent : HubEvent<GetRecentPartitionsEvent>
   {
      public override string EventName
      {
         get
         {
            return "GetRecentPartitions";
         }
      }

      #region Partition

      private PartitionInfoCollection _partitions;

      public IOrdered<PartitionInfo> Partitions()
      {
         // Returns a shared empty ordered set when no partition was added.
         return _partitions ?? OrderedHelper<PartitionInfo>.Empty;
      }

      public GetRecentPartitionsEvent Partition(PartitionInfo partition)
      {
         if (_partitions == null)
         {
            // Made on the first add, under the same key that onPropertiesSet reads.
            _partitions = new PartitionInfoCollection(Properties.New(Names.Partitions));
         }
         _partitions.Add(partition);
         return this;
      }

      #endregion

      #region Constructors

      public GetRecentPartitionsEvent()
         : base(Names.GetRecentPartitionsEvent)
      {
      }

      public GetRecentPartitionsEvent(HubPath hubPath)
         : base(Names.GetRecentPartitionsEvent, hubPath)
      {
      }

      public GetRecentPartitionsEvent(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      #region Inheritance

      public override string GetEventLabel()
      {
         // The label is just the hub path, or empty text when there is none, so it never returns
         // null.
         return HubPath()?.ToString() ?? "";
      }

      protected override void onPropertiesSet()
      {
         base.onPropertiesSet();
         var partitionsProperties = Properties.Properties(Names.Partitions);
         if (partitionsProperties != null)
         {
            _partitions = new PartitionInfoCollection(partitionsProperties);
         }
      }

      #endregion

      #region Names

      private static class Names
      {
         public const string GetRecentPartitionsEvent = "GetRecentPartitionsEvent";
         public const string Partitions = "Partitions";
      }

      #endregion
   }
}
