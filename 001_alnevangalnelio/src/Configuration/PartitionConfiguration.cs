/*
 * Describes a stored configuration for a partition: its type name, where it is stored, whether it
 * is active, and who last changed it and when. Two subclasses fix the storage kind, one backed by
 * a table id and one by entity data. PartitionConfigurationType holds a set of type-name
 * constants.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.configuration
{
    public class PartitionConfiguration
    {
        public const string DefaultResourceName = "Default";
        /// <summary>
        /// Starts as the default name. The getter also falls back to it when null is assigned, so
        /// ResourceName never reads as null.
        /// </summary>
        protected string _resourceName = DefaultResourceName;
        public long PartitionId { get; set; }
        public virtual string Type { get; set; }
        public virtual ConfigurationStorageType StorageType { get; set; }
        public virtual long StorageId { get; set; }
        public bool IsActive { get; set; }
        public DateTime LastModifiedDateTime { get; set; }
        public long LastModifiedDomainUserId { get; set; }

        public virtual string ResourceName
        {
            get { return _resourceName ?? DefaultResourceName; }
            set { _resourceName = value; }
        }
    }
    
    
    public class TablePartitionConfiguration : PartitionConfiguration
    {
        public long Id { get; set; }
        /// <summary>
        /// Only the getter is overridden, so reads always return Table. A value assigned through
        /// the inherited setter is stored but never returned here.
        /// </summary>
        public override ConfigurationStorageType StorageType => ConfigurationStorageType.Table;
        /// <summary>
        /// Mirrors Id, so setting Id is how the storage id of a table-backed configuration changes.
        /// </summary>
        public override long StorageId => Id;
    }

    public class EntityPartitionConfiguration : PartitionConfiguration
    {
        public EntityData EntityData { get; set; }
        public override ConfigurationStorageType StorageType => ConfigurationStorageType.Entity;
        /// <summary>
        /// Derived from the attached EntityData on each read rather than stored.
        /// </summary>
        public override long StorageId => EntityData.Id();
    }

    public class PartitionConfigurationType
    {
        public const string ApprovalConfiguration = "ApprovalConfiguration";
        public const string CurrencyPartition = "CurrencyPartition";
        public const string CurrencyRatePartition = "CurrencyRatePartition";
        public const string OutboundAuthorizationConfiguration = "OutboundAuthorizationConfiguration";
        public const string InboundAuthorizationConfiguration = "InboundAuthorizationConfiguration";
        public const string SftpAuthorizationConfiguration = "SftpAuthorizationConfiguration";
    }
}
