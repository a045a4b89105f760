/*
 * Describes a hub event for creating partitions, with every setting held in the event's property
 * collection so the settings travel with the event. Two child collections of partition infos are
 * created lazily on the first add and registered in Properties under fixed names; when properties
 * are loaded, onPropertiesSet rebuilds both collections from those same names. Scalar settings use
 * a getter paired with a fluent setter that returns the event for chaining. The getters fall back
 * to defaults for SendMessage (true), CopyToSecondary (false) and PartitionAction. Secondary
 * entity data is stored as a one-element list and read back as its first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class CreatePartitionEvent : HubEvent<CreatePartitionEvent>
    {
        /// <summary>
        /// Null until the first CreatePartition call, or until onPropertiesSet finds stored infos;
        /// the readers treat null as an empty sequence.
        /// </summary>
        private CreatePartitionInfoCollection _createPartitionInfos;
        private AddPartitionInfoCollection _addPartitionInfos;

        public CreatePartitionEvent() : base(Names.CreatePartitionEvent)
        {
        }

        public CreatePartitionEvent(HubPath hubPath) : base(Names.CreatePartitionEvent, hubPath)
        {
        }

        public CreatePartitionEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string EventName
        {
            get
            {
                return "CreatePartition";
            }
        }

        public override string GetEventLabel()
        {
            // The label is the hub path's text, or an empty string when no hub path is set.
            Object obj = this.HubPath();

            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "";
            }
        }

        public IEnumerable<CreatePartitionInfo> CreatePartitions()
        {
            // Returns an empty sequence instead of null when nothing has been added, so callers
            // can enumerate without a null check.
            return _createPartitionInfos ?? (IEnumerable<CreatePartitionInfo>)Enumerable.Empty<CreatePartitionInfo>();
        }

        public CreatePartitionEvent CreatePartition(CreatePartitionInfo createPartitionInfo)
        {
            // The collection is built on first use under the CreatePartitionInfos name inside this
            // event's properties, the same name onPropertiesSet looks up when the event is
            // reloaded.
            if (_createPartitionInfos == null)
            {
                _createPartitionInfos = new CreatePartitionInfoCollection(Properties.New(Names.CreatePartitionInfos));
            }

            _createPartitionInfos.Add(createPartitionInfo);
            return this;
        }

        public IEnumerable<AddPartitionInfo> AddPartitions()
        {
            return _addPartitionInfos ?? (IEnumerable<AddPartitionInfo>)Enumerable.Empty<AddPartitionInfo>();
        }

        public CreatePartitionEvent AddPartition(AddPartitionInfo addPartitionInfo)
        {
            // Same lazy pattern as CreatePartition, registered under the AddPartitionInfos name.
            if (_addPartitionInfos == null)
            {
                _addPartitionInfos = new AddPartitionInfoCollection(Properties.New(Names.AddPartitionInfos));
            }

            _addPartitionInfos.Add(addPartitionInfo);
            return this;
        }

        public bool SendMessage()
        {
            // Defaults to true when the flag was never stored, so a new event sends its message
            // unless SendMessage(false) is called.
            return (bool)Properties.BoolOrDefault(Names.SendMessage, true);
        }

        public CreatePartitionEvent SendMessage(bool sendMessage)
        {
            Properties.Bool(Names.SendMessage, sendMessage);
            return this;
        }
        
        public bool CopyToSecondary()
        {
            // Defaults to false when the flag was never stored.
            return (bool) Properties.BoolOrDefault(Names.CopyToSecondary, false);
        }

        public CreatePartitionEvent CopyToSecondary(bool copyToSecondary)
        {
            Properties.Bool(Names.CopyToSecondary, copyToSecondary);
            return this;
        }

        public long SecondaryTargetPartitionId()
        {
            return Properties.Long(Names.SecondaryTargetPartitionId);
        }

        public CreatePartitionEvent SecondaryTargetPartitionId(long secondaryTargetPartitionId)
        {
            Properties.Long(Names.SecondaryTargetPartitionId, secondaryTargetPartitionId);
            return this;
        }

        public CreatePartitionEvent SecondaryPartitionEntityData(EntityData partitionEntityData)
        {
            // The single entity data is wrapped in a one-element array because EntityDatas takes a
            // sequence; it is kept under both the strings key and the pack key.
            Properties.EntityDatas(Names.SecondaryPartitionEntityDataStrings, Names.SecondaryPartitionEntityDataPack, new[] { partitionEntityData });
            return this;
        }

        public EntityData SecondaryPartitionEntityData()
        {
            var entityDatas = Properties.EntityDatas(Names.SecondaryPartitionEntityDataStrings, Names.SecondaryPartitionEntityDataPack);
            // The null-conditional returns null when nothing is stored; otherwise the result is
            // the first entry of the stored sequence.
            return entityDatas?.FirstOrDefault();
        }

        public String NewEntityDef()
        {
            return Properties.String(Names.NewEntityDef);
        }

        public CreatePartitionEvent NewEntityDef(String newEntityDef)
        {
            Properties.String(Names.NewEntityDef, newEntityDef);
            return this;
        }

        public String SecondaryEntityDef()
        {
            return Properties.String(Names.SecondaryEntityDef);
        }

        public CreatePartitionEvent SecondaryEntityDef(String secondaryEntityDef)
        {
            Properties.String(Names.SecondaryEntityDef, secondaryEntityDef);
            return this;
        }

        public String SecondaryHubPath()
        {
            return Properties.String(Names.SecondaryHubPath);
        }

        public CreatePartitionEvent SecondaryHubPath(string secondaryHubPath)
        {
            Properties.String(Names.SecondaryHubPath, secondaryHubPath);
            return this;
        }

        public PartitionAction PartitionAction()
        {
            // The enum default is qualified through the namespace because, inside this class, the
            // bare name PartitionAction refers to the methods of that name.
            return Properties.EnumOrDefault<PartitionAction>(Names.PartitionAction, partition.PartitionAction.Default);
        }

        public CreatePartitionEvent PartitionAction(PartitionAction partitionAction)
        {
            Properties.Enum<PartitionAction>(Names.PartitionAction, partitionAction);
            return this;
        }

        protected override void onPropertiesSet()
        {
            // Base handling runs first. Each collection is then recreated only when its property
            // set exists, so a stored event without infos keeps the field null and the readers
            // return empty sequences.
            base.onPropertiesSet();

            var createPartitionInfosPropertySet = Properties.Properties(Names.CreatePartitionInfos);

            if (createPartitionInfosPropertySet != null) _createPartitionInfos = new CreatePartitionInfoCollection(createPartitionInfosPropertySet);

            var addPartitionInfosPropertySet = Properties.Properties(Names.AddPartitionInfos);

            if (addPartitionInfosPropertySet != null) _addPartitionInfos = new AddPartitionInfoCollection(addPartitionInfosPropertySet);
        }

        private static class Names
        {
            public const string CreatePartitionEvent = "CreatePartitionEvent";
            public const string CreatePartitionInfos = "CreatePartitionInfos";
            public const string AddPartitionInfos = "AddPartitionInfos";
            public const string CopyToSecondary = "CopyToSecondary";
            public const string SecondaryTargetPartitionId = "SecondaryTargetPartitionId";
            public const string SecondaryEntityDef = "SecondaryEntityDef";
            public const string NewEntityDef = "NewEntityDef";
            public const string SecondaryHubPath = "SecondaryHubPath";
            public const string PartitionAction = "PartitionAction";
            public const string SendMessage = "SendMessage";
            /// <summary>
            /// The stored key names differ from the constant names: the strings part is kept under
            /// SecondaryEntityData. Both keys must stay unchanged for stored events to read back.
            /// </summary>
            public const string SecondaryPartitionEntityDataStrings = "SecondaryEntityData";
            public const string SecondaryPartitionEntityDataPack = "SecondaryEntityDataPack";

        }
    }
}
