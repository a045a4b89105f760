/*
 * Keeps a domain's recent app groups as text content next to its domain key, stored in a property
 * collection. Each value has a getter and a chaining setter under one name.
 * RecentAppGroupsCollection wraps stored property sets as items through the static Create factory.
 */
namespace alnevan.galnelio.kpi.account.internals.start
{
    public class RecentAppGroups : alnevan.galnelio.property.Propertied
    {
        public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

        public RecentAppGroups DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public string Content()
        {
            return Properties.String("Content");
        }

        /// <summary>
        /// Stores the content text unchanged and returns this object for chaining.
        /// </summary>
        public RecentAppGroups Content(string content)
        {
            Properties.String("Content", content);
            return this;
        }

        public RecentAppGroups()
            : base("AppAccountData")
        {
        }

        /// <summary>
        /// Wraps an already-loaded property collection rather than starting a new one.
        /// </summary>
        public RecentAppGroups(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Handed to RecentAppGroupsCollection so each stored property set becomes an item.
        /// </summary>
        public static RecentAppGroups Create(alnevan.galnelio.property.PropertyCollection properties)
        {
            return new RecentAppGroups(properties);
        }
    }

    public class RecentAppGroupsCollection : alnevan.galnelio.property.PropertiedCollection<RecentAppGroups>
    {
        /// <summary>
        /// Both collection constructors pass Create to the base, either for a new named set or for
        /// loaded properties.
        /// </summary>
        public RecentAppGroupsCollection(string name)
            : base(name, RecentAppGroups.Create)
        {
        }

        public RecentAppGroupsCollection(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties, RecentAppGroups.Create)
        {
        }
    }
}
