/*
 * Describes a hub event for one partition. It holds the request settings (Id, include flags, child
 * filter and item state) and also slots for the partition's info, children and auto-number
 * configuration. Every value lives in the inherited PropertyCollection. Nested objects are also
 * cached in fields: their setters write the field together with its properties, and
 * onPropertiesSet rebuilds them when the event is made from existing properties. Setters return
 * the event itself, so a request can be assembled by chaining.
 */
using alnevan.galnelio.autonumber;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
   public class GetPartitionEvent : HubEvent<GetPartitionEvent>
   {
      /// <summary>
      /// Fixed event name, distinct from the Names.GetPartitionEvent property-set name passed to
      /// the base constructors.
      /// </summary>
      public override string EventName
      {
         get
         {
            return "GetPartition";
         }
      }

      #region Children

      private PartitionInfoCollection _children;

      public IOrdered<PartitionInfo> Children()
      {
         // Returns a shared empty ordered set rather than null when no child was added.
         return _children ?? OrderedHelper<PartitionInfo>.Empty;
      }

      public GetPartitionEvent Child(PartitionInfo child)
      {
         // Created on the first Child call under the Children key, which onPropertiesSet reads
         // back.
         if (_children == null)
         {
            _children = new PartitionInfoCollection(Properties.New(Names.Children));
         }
         _children.Add(child);
         return this;
      }

      #endregion

      #region Id

      public long Id()
      {
         // Zero is passed as the default, so an event with no stored Id reads as Id 0.
         return Properties.LongOrDefault(Names.Id, 0).Value;
      }

      public GetPartitionEvent Id(long id)
      {
         Properties.Long(Names.Id, id);
         return this;
      }

      #endregion

      #region IncludeChildren

      public bool IncludeChildren()
      {
         // Defaults to false, so this part is left out unless the flag is set; IncludeInfo and
         // IncludeNumberConfig follow the same rule.
         return Properties.BoolOrDefault(Names.IncludeChildren, false).Value;
      }

      public GetPartitionEvent IncludeChildren(bool includeChildren)
      {
         Properties.Bool(Names.IncludeChildren, includeChildren);
         return this;
      }

      #endregion

      #region IncludeInfo

      public bool IncludeInfo()
      {
         return Properties.BoolOrDefault(Names.IncludeInfo, false).Value;
      }

      public GetPartitionEvent IncludeInfo(bool includeInfo)
      {
         Properties.Bool(Names.IncludeInfo, includeInfo);
         return this;
      }

      private PartitionInfo _info;

      public PartitionInfo Info()
      {
         return _info;
      }

      public GetPartitionEvent Info(PartitionInfo info)
      {
         _info = info;
         // Stored under the PartitionInfo key; passing null leaves the field null as well.
         Properties.Properties(Names.PartitionInfo, info?.Properties);
         return this;
      }

      #endregion

      #region IncludeNumberConfig

      public bool IncludeNumberConfig()
      {
         return Properties.BoolOrDefault(Names.IncludeNumberConfig, false).Value;
      }

      public GetPartitionEvent IncludeNumberConfig(bool includeNumberConfig)
      {
         Properties.Bool(Names.IncludeNumberConfig, includeNumberConfig);
         return this;
      }

      private AutoNumberCollection _numberConfig;

      public AutoNumberCollection NumberConfig()
      {
         return _numberConfig;
      }

      public GetPartitionEvent NumberConfig(AutoNumberCollection autoNumberCollection)
      {
         _numberConfig = autoNumberCollection;
         // The configuration is stored under AutoNumberConfigurations, not under the NumberConfig
         // key, and onPropertiesSet reads it from there.
         Properties.Properties(Names.AutoNumberConfigurations, autoNumberCollection?.Properties);
         return this;
      }

      #endregion

      #region ChildFilter

      private Condition _childFilter = null;

      public Condition ChildFilter()
      {
         return _childFilter;
      }

      public GetPartitionEvent ChildFilter(Condition childFilter)
      {
         // A null condition is ignored. Non-null ones are added into one Condition made on first
         // use, so repeated calls build up a combined filter instead of replacing it.
         // ChildFilter() returns null until one is added.
         if (childFilter != null)
         {
            if (_childFilter == null)
            {
               _childFilter = new Condition(Properties.New(Names.ChildFilter));
            }
            _childFilter.Add(childFilter);
         }

         return this;
      }

      #endregion

      #region PartitionItemState

      public PartitionItemState PartitionItemState()
      {
         // Defaults to Live when no state is stored; the enum value is written with its full
         // namespace because inside this class the bare name PartitionItemState names this method.
         return Properties.EnumOrDefault<PartitionItemState>(Names.PartitionItemState, alnevan.galnelio.partition.PartitionItemState.Live);
      }

      public GetPartitionEvent PartitionItemState(PartitionItemState partitionItemState)
      {
         Properties.Enum(Names.PartitionItemState, partitionItemState);
         return this;
      }

      #endregion

      #region Constructors

      public GetPartitionEvent()
         : base(Names.GetPartitionEvent)
      {
      }

      public GetPartitionEvent(HubPath hubPath)
         : base(Names.GetPartitionEvent, hubPath)
      {
      }

      public GetPartitionEvent(PropertyCollection properties)
         : base(properties)
      {
      }

      #endregion

      #region Inheritance

      public override string GetEventLabel()
      {
         // Joins the hub path and the info label with a dash, and a missing part becomes empty
         // text. An event with no hub path and info labelled North yields "-North", and one with
         // neither yields "-".
         return HubPath()?.ToString() + "-" + Info()?.Label();
      }

      protected override void onPropertiesSet()
      {
         // Base state is restored first; then each nested field is rebuilt only when its key is
         // present, so absent keys leave fields unchanged.
         base.onPropertiesSet();
         var childrenProperties = Properties.Properties(Names.Children);
         if (childrenProperties != null)
         {
            _children = new PartitionInfoCollection(childrenProperties);
         }

         var infoProperties = Properties.Properties(Names.PartitionInfo);
         if (infoProperties != null)
         {
            _info = new PartitionInfo(infoProperties);
         }

         var numberConfigProperties = Properties.Properties(Names.AutoNumberConfigurations);
         if (numberConfigProperties != null)
         {
            // Read from the same AutoNumberConfigurations key that the NumberConfig setter writes.
            _numberConfig = new AutoNumberCollection(numberConfigProperties);
         }

         var childFilterProperties = Properties.Properties(Names.ChildFilter);
         if (childFilterProperties != null)
         {
            _childFilter = new Condition(childFilterProperties);
         }
      }

      #endregion

      #region Names

      private static class Names
      {
         public const string GetPartitionEvent = "GetPartitionEvent";
         public const string Children = "Children";
         public const string Id = "Id";
         public const string IncludeChildren = "IncludeChildren";
         public const string IncludeInfo = "IncludeInfo";
         public const string PartitionInfo = "PartitionInfo";
         public const string IncludeNumberConfig = "IncludeNumberConfig";
         public const string NumberConfig = "NumberConfig";
         public const string AutoNumberConfigurations = "AutoNumberConfigurations";
         public const string ChildFilter = "ChildFilter";
         public const string PartitionItemState = "PartitionItemState";
         public const string NumberConfigEntityDef = "NumberConfigEntityDef";
      }

      #endregion

      #region NumberConfigEntityDef

      public string NumberConfigEntityDef()
      {
         return Properties.String(Names.NumberConfigEntityDef);
      }

      public GetPartitionEvent NumberConfigEntityDef(string numberConfigEntityDef)
      {
         Properties.String(Names.NumberConfigEntityDef, numberConfigEntityDef);
         return this;
      }

      #endregion
   }
}
