/*
 * A NavigationItem subtype whose app list id, domain key, icon, labels, partition id and
 * sub-partition path live as named properties in the inherited property collection. Each value has
 * a getter and a fluent setter that returns this for chaining. The property name given by the
 * parameterless constructor is the key NavigationItemFactory matches to rebuild this type from
 * stored properties.
 */
using alnevan.galnelio.partition;

namespace alnevan.galnelio.account.preferences.navigation
{
    public class FolderNavigationItem : NavigationItem
    {
        /// <summary>
        /// The ids are nullable longs read through LongOrDefault with no explicit default.
        /// </summary>
        public System.Nullable<long> AppListId()
        {
            return Properties.LongOrDefault("AppListId");
        }

        public FolderNavigationItem AppListId(System.Nullable<long> appListId)
        {
            Properties.Long("AppListId", appListId);
            return this;
        }

        public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

        public FolderNavigationItem DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public PartitionItemIcon Icon()
        {
            // An unset icon reads as PartitionItemIcon.Default.
            return Properties.EnumOrDefault("Icon", PartitionItemIcon.Default);
        }

        public FolderNavigationItem Icon(PartitionItemIcon icon)
        {
            Properties.Enum("Icon", icon);
            return this;
        }

        public string Label()
        {
            // Label, PartitionLabel, SubPartitionPath and SubPartitionPathLabel coalesce to
            // string.Empty, so they never return null. DomainKey has no such fallback.
            return Properties.String("Label") ?? string.Empty;
        }

        public FolderNavigationItem Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        public System.Nullable<long> PartitionId()
        {
            return Properties.LongOrDefault("PartitionId");
        }

        public FolderNavigationItem PartitionId(System.Nullable<long> partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string PartitionLabel()
        {
            return Properties.String("PartitionLabel") ?? string.Empty;
        }

        public FolderNavigationItem PartitionLabel(string partitionLabel)
        {
            Properties.String("PartitionLabel", partitionLabel);
            return this;
        }

        public string SubPartitionPath()
        {
            return Properties.String("SubPartitionPath") ?? string.Empty;
        }

        public FolderNavigationItem SubPartitionPath(string subPartitionPath)
        {
            Properties.String("SubPartitionPath", subPartitionPath);
            return this;
        }

        public string SubPartitionPathLabel()
        {
            return Properties.String("SubPartitionPathLabel") ?? string.Empty;
        }

        public FolderNavigationItem SubPartitionPathLabel(string subPartitionPathLabel)
        {
            Properties.String("SubPartitionPathLabel", subPartitionPathLabel);
            return this;
        }

        /// <summary>
        /// The name FolderNavigationItem must stay in step with the case in NavigationItemFactory,
        /// or loaded items come back as null.
        /// </summary>
        public FolderNavigationItem()
            : base("FolderNavigationItem")
        {
        }

        /// <summary>
        /// Wraps an existing property collection, as the factory does when loading.
        /// </summary>
        public FolderNavigationItem(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
