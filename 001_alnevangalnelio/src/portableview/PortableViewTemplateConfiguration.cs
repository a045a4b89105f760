/*
 * Holds the portable view templates configured for an app in one partition, as a list of items
 * under one key. The copy constructor makes a new item for each source item instead of sharing the
 * item objects. FindItem looks up an item by template name and view name.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewTemplateConfigurationLoader))]

    public class PortableViewTemplateConfiguration
    {

        private String _appName;
        private long _partitionId;
        private EntityKey _key;
        private List<PortableViewTemplateConfigurationItem> _items;


        public PortableViewTemplateConfiguration()
        {
               Key = new EntityKey();
               // Items starts as an empty list rather than null, so callers can add to it or
               // iterate it at once.
               Items = new List<PortableViewTemplateConfigurationItem>();
        }

        /// <summary>
        /// Each item is copied; with copyKeys true each item is copied with its key.
        /// </summary>
        public PortableViewTemplateConfiguration(PortableViewTemplateConfiguration configuration, bool copyKeys)
        {
            // The source key object is reused only when copyKeys is true and that key exists;
            // otherwise a new one is created.
            Key = copyKeys && configuration.Key != null ? configuration.Key : new EntityKey();

            this.AppName = configuration.AppName;
            this.PartitionId = configuration.PartitionId;

            Items = new List<PortableViewTemplateConfigurationItem>();
            // A null or empty source list gives an empty list here, never null.
            if(configuration.Items != null && configuration.Items.Any())
            {
                foreach(PortableViewTemplateConfigurationItem item in configuration.Items)
                {
                    Items.Add(new PortableViewTemplateConfigurationItem(item, copyKeys));
                }
            }
        }

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public long PartitionId
        {
            get { return _partitionId; }
            set {_partitionId = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

    
        public List<PortableViewTemplateConfigurationItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Returns the first item whose TemplateName and PortableViewName both equal the arguments,
        /// compared as exact strings; it returns null when Items is null or empty or nothing
        /// matches. Example: with items (A, V1) and (A, V2), the arguments (A, V2) return the
        /// second item.
        /// </summary>
        public PortableViewTemplateConfigurationItem FindItem(String templateName, String portableViewName)
        {

            PortableViewTemplateConfigurationItem item = null;
            if (Items != null && Items.Any())
            {
                item = Items.FirstOrDefault((i) =>
                    i.TemplateName == templateName && i.PortableViewName == portableViewName
                );
            }

            return item;
        }

    }

}
