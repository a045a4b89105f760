/*
 * One entry of a template configuration: which template applies to which view, the partition it
 * was taken from, whether it is selected, and a reference to the template itself. An item can be
 * copied from another item or built straight from a PortableViewTemplate.
 */
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.portableview
{
    public class PortableViewTemplateConfigurationItem
    {
        private EntityKey _key;
        private String _templateName;
        private String _portableViewName;
        private String _portableViewLabel;
        private long _fromPartitionId;
        private bool _selected;
        private PortableViewTemplate _template;


        public PortableViewTemplateConfigurationItem()
        {
            Key = new EntityKey();
        }

        /// <summary>
        /// Copies every field; Template is copied as a reference, so both items point to the same
        /// PortableViewTemplate object.
        /// </summary>
        public PortableViewTemplateConfigurationItem(PortableViewTemplateConfigurationItem item, bool copyKeys)
        {
            Key = copyKeys && item.Key != null ? item.Key : new EntityKey();
            this.TemplateName = item.TemplateName;
            this.PortableViewLabel = item.PortableViewLabel;
            this.PortableViewName = item.PortableViewName;
            this.FromPartitionId = item.FromPartitionId;
            this.Selected = item.Selected;
            this.Template = item.Template;
        }

        /// <summary>
        /// TemplateName comes from the Name inherited through AppResourceBase, and FromPartitionId
        /// comes from template.Key, so a template with a null Key throws NullReferenceException
        /// here. Selected stays false.
        /// </summary>
        public PortableViewTemplateConfigurationItem(PortableViewTemplate template)
        {
            Key = new EntityKey();
            TemplateName = template.Name;
            PortableViewName = template.PortableViewName;
            PortableViewLabel = template.PortableViewLabel;
            FromPartitionId = template.Key.PartitionId;
            Template = template;

        }


        public EntityKey Key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        public String TemplateName
        {
            get { return this._templateName; }
            set { this._templateName = value; }
        }

        public String PortableViewName
        {
            get { return this._portableViewName; }
            set { this._portableViewName = value; }
        }

        public String PortableViewLabel
        {
            get { return this._portableViewLabel; }
            set { this._portableViewLabel = value; }
        }

        /// <summary>
        /// Partition the template came from; the template constructor fills it from
        /// template.Key.PartitionId.
        /// </summary>
        public long FromPartitionId
        {
            get { return _fromPartitionId; }
            set { _fromPartitionId = value; }
        }

        /// <summary>
        /// Defaults to false, including for items built from a template.
        /// </summary>
        public bool Selected
        {
            get { return this._selected; }
            set { this._selected = value; }
        }

        public PortableViewTemplate Template
        {
            get { return this._template; }
            set { this._template = value; }
        }

  
    }
}
