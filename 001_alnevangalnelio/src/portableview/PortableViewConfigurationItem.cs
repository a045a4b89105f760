/*
 * Links a configuration to one portable view by name and holds overrides for it: label, logo
 * option name, default template, disabled flag and the partition the view came from. It may also
 * hold the PortableView object itself. Its three constructors cover a fresh item, a copy of
 * another item and an item seeded from a view.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.portableview
{
    public class PortableViewConfigurationItem
    {
        private EntityKey _key;
        private string _portableViewName;
        private string _portableViewLabel;
        private string _logoOptionName;
        private string _defaultTemplateName;
        private bool _disabled;
        /// <summary>
        /// Set from the source view's Key.PartitionId in the constructor that takes a view.
        /// </summary>
        private long _fromPartitionId;
        private PortableView _portableView;

        public PortableViewConfigurationItem()
        {
            this.Key = new EntityKey();
        }

        public PortableViewConfigurationItem(
            PortableViewConfigurationItem item,
            bool copyKeys)
        {
            // The source Key is reused only when copyKeys is true and not null; otherwise the item
            // gets a new key.
            this.Key = (copyKeys && item.Key != null) ? item.Key : new EntityKey();
            this.PortableViewName = item.PortableViewName;
            this.PortableViewLabel = item.PortableViewLabel;
            this.LogoOptionName = item.LogoOptionName;
            this.DefaultTemplateName = item.DefaultTemplateName;
            this.Disabled = item.Disabled;
            this.FromPartitionId = item.FromPartitionId;
            // A null PortableView stays null. A non-null one is rebuilt with the same copyKeys
            // value, so the copy shares no view object with the source.
            if (item.PortableView != null)
            {
                this.PortableView = new PortableView(item.PortableView, copyKeys);
            }
        }

        /// <summary>
        /// The view's Key must not be null, since its PartitionId is read directly.
        /// </summary>
        public PortableViewConfigurationItem(PortableView portableView)
        {
            // The item always gets a new key of its own, whatever key the view has.
            this.Key = new EntityKey();
            this.PortableViewName = portableView.Name;
            this.PortableViewLabel = portableView.Label;
            this.FromPartitionId = portableView.Key.PartitionId;
            this.DefaultTemplateName = portableView.DefaultTemplate;
            this.Disabled = portableView.Disabled;
            // The item's logo option name starts as the view's default logo option name.
            this.LogoOptionName = portableView.DefaultLogoOption;
            // The item holds a reference to the very view it was given, not a copy, so later
            // changes to that view show through the item.
            this.PortableView = portableView;
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string PortableViewLabel
        {
            get { return _portableViewLabel; }
            set { _portableViewLabel = value; }
        }

        public string LogoOptionName
        {
            get { return _logoOptionName; }
            set { _logoOptionName = value; }
        }

        public string DefaultTemplateName
        {
            get { return _defaultTemplateName; }
            set { _defaultTemplateName = value; }
        }

        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }

        public long FromPartitionId
        {
            get { return _fromPartitionId; }
            set { _fromPartitionId = value; }
        }

        public PortableView PortableView
        {
            get { return _portableView; }
            set { _portableView = value; }
        }
    }
}
