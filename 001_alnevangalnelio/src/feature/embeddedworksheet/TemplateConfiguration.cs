/*
 * TemplateConfiguration, TemplateConfigurationItem and TemplateConfigurationType are editable
 * in-memory models, and TemplateConfigurationExtension turns them into EntityData for saving.
 * ToConfigurationEntityData builds the parent record and attaches the item changes: new items are
 * added and deleted existing items are removed. ToItemEntityDatas returns the existing,
 * non-deleted items as separate records. Each item's Key.Id, IsDeleted and IsModified decide which
 * path it takes and whether its timestamp is written. Types compare by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using FileHelper = alnevan.galnelio.hub.file.FileHelper;

namespace alnevan.galnelio.feature.embeddedworksheet
{
    public class TemplateConfiguration
    {
        public TemplateConfiguration()
        {
            // Starts with an empty list, though an object initializer can replace it with null.
            Templates = new List<TemplateConfigurationItem>();
        }

        public EntityKey Key { get; set; }
        public string AppName { get; set; }
        public IList<TemplateConfigurationItem> Templates { get; set; }
    }

    public static class TemplateConfigurationExtension
    {
        public static EntityData ToConfigurationEntityData(this TemplateConfiguration configuration)
        {
            if (configuration == null)
            {
                return null;
            }

            // configuration.Key must not be null, because its members are read here.
            EntityData configData = new EntityData("alnevan_Core.alnevan_EmbeddedWorksheetConfiguration", configuration.Key.Id, configuration.Key.Instance, configuration.Key.InstanceId, configuration.Key.PartitionId, configuration.Key.DomainKey)
                .String("AppName", configuration.AppName);

            // The check "!= true" catches both a null list and an empty one; either way, only the
            // AppName record is returned.
            if (configuration.Templates?.Any() != true)
            {
                return configData;
            }

            //Added case
            foreach (var item in configuration.Templates.Where(t => t.Key.Id == 0 && !t.IsDeleted))
            {
                // An Id of 0 marks an item that has not been saved yet. An item with Id 0 that is
                // also IsDeleted matches neither loop, so it is dropped without being written.
                configData.Add("Templates", item.ToItemEntityData(), EntityAttributeDataItemState.Added);
            }

            //Deleted case
            foreach (var item in configuration.Templates.Where(t => t.IsDeleted && t.Key.Id > 0))
            {                
                // Existing items marked deleted are removed from the parent. Items that are
                // neither new nor deleted are not part of the parent record; ToItemEntityDatas
                // returns them instead.
                configData.Remove("Templates", item.ToItemEntityData());
            }

            return configData;
        }

        /// <summary>
        /// Returns an empty array, not null, when the configuration or its list is null or empty.
        /// It includes every saved, non-deleted item whether or not IsModified is set.
        /// </summary>
        public static EntityData[] ToItemEntityDatas(this TemplateConfiguration configuration)
        {
            var itemEntities = new List<EntityData>();

            if(configuration?.Templates?.Any() == true)
            {
                foreach (var item in configuration.Templates.Where(t => t.Key.Id > 0 && !t.IsDeleted))
                {
                    EntityData itemEntity = item.ToItemEntityData();
                    itemEntities.Add(itemEntity);
                }
            }

            return itemEntities.ToArray();
        }

        /// <summary>
        /// item.Key and item.Type must be non-null because both are read. When FileData is present,
        /// it is attached as an Added child for new and existing items alike.
        /// </summary>
        private static EntityData ToItemEntityData(this TemplateConfigurationItem item)
        {
            if (item == null)
            {
                return null;
            }

            var orginalEntityId = item.Key.Id;

            EntityData itemEntity = new EntityData("alnevan_Core.alnevan_EmbeddedWorksheetConfigurationItem", item.Key.Id, item.Key.Instance, item.Key.InstanceId, item.Key.PartitionId, item.Key.DomainKey)
                .String("Name", item.Name)
                .String("Description", item.Description)
                .String("TypeId", item.Type.Id)
                .String("TypeName", item.Type.Name)
                .String("Status", item.Status.ToString())
                .Boolean("IsDefault", item.IsDefault)
                .Integer("Version", item.Version);

            // The timestamp is written only for new items (Id 0) or for items flagged IsModified;
            // for an unchanged saved item it is left out.
            if (orginalEntityId == 0 || item.IsModified)
            {
                itemEntity
                    .DateTime("LastModifiedDateTime", item.LastModifiedDateTime);
            }

            if (item.FileData != null)
            {
                itemEntity.Add("FileData",
                    FileHelper.CreateFile(item.FileData, item.Key.PartitionId, false, null),
                    EntityAttributeDataItemState.Added);
            }

            return itemEntity;
        }
    }

    /// <summary>
    /// Raises PropertyChanged on every set of Type, Name, Description, Status, Version and
    /// IsDefault, even when the value does not change. Key, FileData, LastModifiedDateTime,
    /// IsModified and IsDeleted raise no event. Nothing in this class sets IsModified.
    /// </summary>
    public class TemplateConfigurationItem : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public TemplateConfigurationItem()
        {
        }

        /// <summary>
        /// other, other.Key and other.Type must be non-null. Key, Type and FileData are copied
        /// through their own constructors. The new object has no subscribers yet, so the setters
        /// fire no events here.
        /// </summary>
        public TemplateConfigurationItem(TemplateConfigurationItem other)
        {
            Key = new EntityKey(other.Key);
            Type = new TemplateConfigurationType(other.Type);
            FileData = new FileItem(other.FileData, true);
            Name = other.Name;
            Description = other.Description;
            Status = other.Status;
            Version = other.Version;
            LastModifiedDateTime = other.LastModifiedDateTime;
            IsDefault = other.IsDefault;
            IsModified = other.IsModified;
            IsDeleted = other.IsDeleted;
        }

        public EntityKey Key { get; set; }

        private TemplateConfigurationType _type;
        public TemplateConfigurationType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Type"));
            }
        }

        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Name"));
            }
        }

        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
               _description = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Description"));
            }
        }

        private TemplateConfigurationStatus _status;
        public TemplateConfigurationStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Status"));
            }
        }

        private long _version;
        public long Version
        {
            get
            {
                return _version;
            }
            set
            {
               _version = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Version"));
            }
        }

        public FileItem FileData { get; set; }
        
        public DateTime LastModifiedDateTime { get; set; }

        private bool _isDefault;
        public bool IsDefault
        { 
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("IsDefault"));
            }
        }

        public bool IsModified { get; set; }

        public bool IsDeleted { get; set; }
    }

    public class TemplateConfigurationType
    {
        public TemplateConfigurationType() { }

        public TemplateConfigurationType(TemplateConfigurationType other)
        {
            Id = other.Id;
            Name = other.Name;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Two types are equal when their Id strings are equal; Name plays no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TemplateConfigurationType;
            if (other == null)
            {
                return false;
            }

            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            // Uses the Id's hash when Id is set, so instances that are equal by Id hash alike.
            if (Id != null)
            {
                return Id.GetHashCode();
            }

            return base.GetHashCode();
        }
    }

}
