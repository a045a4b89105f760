/*
 * Describes one item in a partition tree as a property-backed record: identifiers, display text,
 * child counts, item type, icon and whether it can be selected. Getters read from the property
 * collection and fall back to fixed defaults when a key is absent. Every setter writes one key and
 * returns the item, so a record can be built by chaining. PartitionItemInfoCollection stores a
 * list of these and rebuilds each entry as a PartitionItemInfo through its factory.
 */
using alnevan.galnelio.partition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.partition
{
    public class PartitionItemInfo : Propertied
    {
        private static class Names
        {
            public const string PartitionItemInfo = "PartitionItemInfo";
            public const string DomainPartitionChildCount = "DomainPartitionChildCount";
            public const string DomainShareId = "DomainShareId";
            public const string EntityId = "EntityId";
            public const string Label = "Label";
            public const string Number = "Number";
            public const string PartitionId = "PartitionId";
            public const string AllocationLineageId = "AllocationLineageId";
            public const string SubPartitionChildCount = "SubPartitionChildCount";
            public const string Type = "Type";
            public const string Icon = "Icon";
            public const string CanSelect = "CanSelect";
            public const string AppName = "AppName";
        }

        /// <summary>
        /// Counts and ids pass 0 as the fallback, so an item whose count was never set reads 0
        /// children.
        /// </summary>
        public long DomainPartitionChildCount() => this.Properties.LongOrDefault(Names.DomainPartitionChildCount, 0).Value;
        public PartitionItemInfo DomainPartitionChildCount(long domainPartitionChildCount)
        {
            this.Properties.Long(Names.DomainPartitionChildCount, domainPartitionChildCount);
            return this;
        }

        public string AppName() => this.Properties.String(Names.AppName);
        public PartitionItemInfo AppName(string appName)
        {
            this.Properties.String(Names.AppName, appName);
            return this;
        }

        /// <summary>
        /// Falls back to Guid.Empty when no share id was stored.
        /// </summary>
        public System.Guid DomainShareId() => this.Properties.GuidOrDefault(Names.DomainShareId, System.Guid.Empty).Value;
        public PartitionItemInfo DomainShareId(System.Guid domainShareId)
        {
            this.Properties.Guid(Names.DomainShareId, domainShareId);
            return this;
        }

        public long EntityId() => this.Properties.LongOrDefault(Names.EntityId, 0).Value;
        public PartitionItemInfo EntityId(long entityId)
        {
            this.Properties.Long(Names.EntityId, entityId);
            return this;
        }

        /// <summary>
        /// Stored under its own key, apart from EntityId, so setting one never changes the other.
        /// </summary>
        public long AllocationLineageId() => this.Properties.LongOrDefault(Names.AllocationLineageId, 0).Value;
        public PartitionItemInfo AllocationLineageId(long entityId)
        {
            this.Properties.Long(Names.AllocationLineageId, entityId);
            return this;
        }

        /// <summary>
        /// Path and HubDefName use inline literal keys instead of Names constants, so a getter and
        /// its setter must keep the same spelling.
        /// </summary>
        public string Path() => this.Properties.String("Path");
        public PartitionItemInfo Path(string path)
        {
            this.Properties.String("Path", path);
            return this;
        }

        public string Label() => this.Properties.String(Names.Label);
        public PartitionItemInfo Label(string label)
        {
            this.Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Number is kept as a string, not as a numeric value, so it is stored and returned exactly
        /// as given.
        /// </summary>
        public string Number() => this.Properties.String(Names.Number);
        public PartitionItemInfo Number(string number)
        {
            this.Properties.String(Names.Number, number);
            return this;
        }

        /// <summary>
        /// PartitionId and SubPartitionChildCount read 0 when absent, the same fallback as the
        /// other ids.
        /// </summary>
        public long PartitionId() => this.Properties.LongOrDefault(Names.PartitionId, 0).Value;
        public PartitionItemInfo PartitionId(long partitionId)
        {
            this.Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public long SubPartitionChildCount() => this.Properties.LongOrDefault(Names.SubPartitionChildCount, 0).Value;
        public PartitionItemInfo SubPartitionChildCount(long subPartitionChildCount)
        {
            this.Properties.Long(Names.SubPartitionChildCount, subPartitionChildCount);
            return this;
        }

        /// <summary>
        /// Type falls back to PartitionItemType.None and Icon to PartitionItemIcon.Default when no
        /// value is stored.
        /// </summary>
        public PartitionItemType Type() => this.Properties.EnumOrDefault<PartitionItemType>(Names.Type, PartitionItemType.None);
        public PartitionItemInfo Type(PartitionItemType type)
        {
            this.Properties.Enum(Names.Type, type);
            return this;
        }

        public PartitionItemIcon Icon() => this.Properties.EnumOrDefault<PartitionItemIcon>(Names.Icon, PartitionItemIcon.Default);
        public PartitionItemInfo Icon(PartitionItemIcon icon)
        {
            this.Properties.Enum(Names.Icon, icon);
            return this;
        }

        /// <summary>
        /// Unlike the other values, CanSelect falls back to true, so an item reads as selectable
        /// unless a caller stores false.
        /// </summary>
        public bool CanSelect() => this.Properties.BoolOrDefault(Names.CanSelect, true).Value;
        public PartitionItemInfo CanSelect(bool canSelect)
        {
            this.Properties.Bool(Names.CanSelect, canSelect);
            return this;
        }

        public string HubDefName() => this.Properties.String("HubDefName");
        public PartitionItemInfo HubDefName(string hubDefName)
        {
            this.Properties.String("HubDefName", hubDefName);
            return this;
        }


        /// <summary>
        /// The parameterless constructor passes the name PartitionItemInfo to the base. The other
        /// wraps an existing collection, such as one entry built by PartitionItemInfoCollection.
        /// </summary>
        public PartitionItemInfo() : base(Names.PartitionItemInfo) { }

        public PartitionItemInfo(PropertyCollection properties) : base(properties) { }

    }

    public class PartitionItemInfoCollection : PropertiedCollection<PartitionItemInfo>
    {
        /// <summary>
        /// The name string becomes the collection name, and createPartitionItemInfo turns each
        /// stored property set back into a PartitionItemInfo.
        /// </summary>
        public PartitionItemInfoCollection(string name) : base(name, createPartitionItemInfo) { }
        public PartitionItemInfoCollection(PropertyCollection properties) : base(properties, createPartitionItemInfo) { }
        static PartitionItemInfo createPartitionItemInfo(PropertyCollection properties) => new PartitionItemInfo(properties);
    }
}
