/*
 * Describes a hub event that lists a partition's items for an application. AppName, ItemType, a
 * parent item, an item-state value, a CanSelect flag, a combined item filter and a LastMarker
 * value shape the request, and an ordered item collection rides on the same event. Every value
 * lives in the inherited PropertyCollection, and nested objects are cached in fields by their
 * setters. onPropertiesSet rebuilds those fields from existing properties, and setters return the
 * event for chaining.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
   public class GetPartitionItemsEvent : HubEvent<GetPartitionItemsEvent>
   {
      public override string EventName
      {
         get
         {
            return "GetPartitionItems";
         }
      }

      #region Items

      private PartitionItemInfoCollection _items;

      public IOrdered<PartitionItemInfo> Items()
      {
         // Returns a shared empty ordered set instead of null when no item was added.
         return _items ?? OrderedHelper<PartitionItemInfo>.Empty;
      }

      public GetPartitionItemsEvent Item(PartitionItemInfo item)
      {
         // Created on the first Item call under the Items key that onPropertiesSet reads back.
         if (_items == null)
         {
            _items = new PartitionItemInfoCollection(Properties.New(Names.Items));
         }
         _items.Add(item);
         return this;
      }

      #endregion

      #region AppName

      public string AppName()
      {
         return Properties.String(Names.AppName);
      }

      public GetPartitionItemsEvent AppName(string appName)
      {
         Properties.String(Names.AppName, appName);
         return this;
      }

      #endregion

      #region ItemType

      public PartitionItemType ItemType()
      {
         // Falls back to PartitionItemType.None when no type is stored, not to Default as the
         // create request does.
         return Properties.EnumOrDefault<PartitionItemType>(Names.ItemType, PartitionItemType.None);
      }

      public GetPartitionItemsEvent ItemType(PartitionItemType itemType)
      {
         Properties.Enum(Names.ItemType, itemType);
         return this;
      }

      #endregion

      #region Parent

      private PartitionItemInfo _parent;

      public PartitionItemInfo Parent()
      {
         return _parent;
      }

      public GetPartitionItemsEvent Parent(PartitionItemInfo parent)
      {
         _parent = parent;
         // The parent is stored under the Parent key; passing null leaves the field null too.
         Properties.Properties(Names.Parent, parent?.Properties);
         return this;
      }

      #endregion

      #region CanSelect

      public bool CanSelect()
      {
         // Unlike the other flags in these events, this one defaults to true, so it reads as true
         // unless it was set to false.
         return Properties.BoolOrDefault(Names.CanSelect, true).Value;
      }

      public GetPartitionItemsEvent CanSelect(bool canSelect)
      {
         Properties.Bool(Names.CanSelect, canSelect);
         return this;
      }

      #endregion

      #region ItemsFilter

      private Condition _itemsFilter = null;

      public Condition ItemsFilter()
      {
         return _itemsFilter;
      }

      public GetPartitionItemsEvent ItemsFilter(Condition itemsFilter)
      {
         // Null is ignored; non-null conditions are merged into one Condition created on first
         // use, so repeated calls add up rather than replace.
         if (itemsFilter != null)
         {
            if (_itemsFilter == null)
            {
               _itemsFilter = new Condition(Properties.New(Names.ItemsFilter));
            }
            _itemsFilter.Add(itemsFilter);
         }
         return this;
      }

      #endregion

      #region PartitionItemState

      public PartitionItemState PartitionItemState()
      {
         // Live is the fallback state; here the generic type is inferred from the default value.
         return Properties.EnumOrDefault(Names.PartitionItemState, alnevan.galnelio.partition.PartitionItemState.Live);
      }

      public GetPartitionItemsEvent PartitionItemState(PartitionItemState partitionItemState)
      {
         Properties.Enum(Names.PartitionItemState, partitionItemState);
         return this;
      }

      #endregion

      #region Constructors

      public GetPartitionItemsEvent()
         : base(Names.GetPartitionItemsEvent)
      {
      }

      public GetPartitionItemsEvent(HubPath hubPath)
         : base(Names.GetPartitionItemsEvent, hubPath)
      {
      }

      public GetPartitionItemsEvent(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      #region Inheritance

      public override string GetEventLabel()
      {
         // Hub path and app name joined by a dash; with no hub path and app name Maps, the label
         // is "-Maps".
         return HubPath()?.ToString() + "-" + AppName();
      }

      protected override void onPropertiesSet()
      {
         // Base fields are restored first, then each nested field is rebuilt only when its key
         // exists.
         base.onPropertiesSet();
         var itemsProperties = Properties.Properties(Names.Items);
         if (itemsProperties != null)
         {
            _items = new PartitionItemInfoCollection(itemsProperties);
         }

         var parentProperties = Properties.Properties(Names.Parent);
         if (parentProperties != null)
         {
            _parent = new PartitionItemInfo(parentProperties);
         }

         var filterProperties = Properties.Properties(Names.ItemsFilter);
         if (filterProperties != null)
         {
            _itemsFilter = new Condition(filterProperties);
         }
      }

      #endregion

      #region Names

      private static class Names
      {
         public const string GetPartitionItemsEvent = "GetPartitionItemsEvent";
         public const string Items = "Items";
         public const string AppName = "AppName";
         public const string ItemType = "ItemType";
         public const string Parent = "Parent";
         public const string CanSelect = "CanSelect";
         public const string ItemsFilter = "ItemsFilter";
         public const string PartitionItemState = "PartitionItemState";
         public const string LastMarker = "LastMarker";
      }
      #endregion

      #region LastMarker

      public long LastMarker()
      {
         // Read with Properties.Long, with no explicit default passed as the Id getters do.
         return Properties.Long(Names.LastMarker);
      }

      public GetPartitionItemsEvent LastMarker(long lastMarker)
      {
         Properties.Long(Names.LastMarker, lastMarker);
         return this;
      }

      #endregion
   }
}
