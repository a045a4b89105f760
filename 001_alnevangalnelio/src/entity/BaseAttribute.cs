/*
 * String constants naming the built-in entity attributes, plus All, an array holding 36 of them
 * that is built once in the static constructor and shared by every caller.
 */
namespace alnevan.galnelio.entity
{
    public static class BaseAttribute
    {
        public const string Id = "Id";
        public const string Instance = "Instance";
        public const string InstanceId = "InstanceId";
        public const string PartitionId = "PartitionId";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string CreatedBy = "CreatedBy";
        public const string ModifiedDateTime = "ModifiedDateTime";
        public const string ClientId = "ClientId";
        public const string ShortLabel = "ShortLabel";
        public const string LongLabel = "LongLabel";
        public const string DetailLabel = "DetailLabel";
        public const string AppNameLabel = "AppNameLabel";
        public const string RecycleBinLabel = "RecycleBinLabel";
        public const string Source = "Source";
        public const string SourceApp = "SourceApp";
        public const string LockKey = "LockKey";
        public const string MarkupEnabled = "MarkupEnabled";
        public const string DomainPartition = "DomainPartition";
        public const string Partition = "Partition";
        public const string PortableView = "PortableView";
        public const string PortableViewEntitySettings = "PortableViewEntitySettings";
        public const string OutwardReferences = "OutwardReferences";
        public const string InwardReferences = "InwardReferences";
        public const string Workflows = "Workflows";
        public const string ExternalReferences = "ExternalReferences";
        public const string ExternalLinks = "ExternalLinks";
        public const string WorkflowHistoryItems = "WorkflowHistoryItems";
        public const string EntityShare = "EntityShare";
        public const string LineageSource = "LineageSource";
        public const string ExchangeSourcePath = "ExchangeSourcePath";
        public const string IsExchangeEntity = "IsExchangeEntity";
        public const string HubPath = "HubPath";
        public const string HubMap = "HubMap";
        public const string HubParent = "HubParent";
        public const string HubRoot = "HubRoot";
        public const string TransformIdentifier = "TransformIdentifier";
        public const string ProcessedSource = "ProcessedSource";
        public const string ProcessedTargets = "ProcessedTargets";
        public const string AutomationLabel = "AutomationLabel";
        public const string DomainPartitionId = "DomainPartitionId";
        public const string PortableViewInstance = "PortableViewInstance";
        public const string RemovedLink = "_RemovedLink";
        public const string AccessLevel = "AccessLevel";
        public const string EntityLinkUrl = "EntityLinkUrl";
        /// <summary>
        /// Its value is wrapped in square brackets, unlike the other values, and it is not listed
        /// in All.
        /// </summary>
        public const string Label_EntityLinkUrl = "[AttributeEntityLinkUrlLabel]";

        /// <summary>
        /// Filled by the static constructor before All is first read.
        /// </summary>
        private static string[] _all;

        /// <summary>
        /// Returns the one array built in the static constructor, not a copy, so every caller sees
        /// and shares the same instance.
        /// </summary>
        public static string[] All
        {
            get {
                return _all;
            }
        }

        /// <summary>
        /// All holds 36 of the 45 constants. DomainPartition, PortableViewEntitySettings,
        /// ExternalLinks, LineageSource, ExchangeSourcePath, IsExchangeEntity, AutomationLabel,
        /// RemovedLink and Label_EntityLinkUrl are left out, so a membership check against All does
        /// not match them. A constant added above is not added here unless it is also listed
        /// explicitly.
        /// </summary>
        static BaseAttribute()
        {
            _all = new string[] {
                Id,
                Instance,
                InstanceId,
                PartitionId,
                CreatedDateTime,
                CreatedBy,
                ModifiedDateTime,
                ClientId,
                ShortLabel,
                LongLabel,
                DetailLabel,
                AppNameLabel,
                RecycleBinLabel,
                Source,
                SourceApp,
                LockKey,
                MarkupEnabled,
                Partition,
                PortableView,
                OutwardReferences,
                InwardReferences,
                Workflows,
                ExternalReferences,
                WorkflowHistoryItems,
                EntityShare,
                HubPath,
                HubMap,
                HubParent,
                HubRoot,
                TransformIdentifier,
                ProcessedSource,
                ProcessedTargets,
                DomainPartitionId,
                PortableViewInstance,
                AccessLevel,
                EntityLinkUrl
            };
        }
    }
}
