/*
 * Keeps one domain's app info result as text next to its domain key, stored in a property
 * collection. Getter and setter overloads share each name, and the setters return this object for
 * chaining. DomainAppInfoCollection turns stored property sets into items through the static
 * Create factory.
 */
namespace alnevan.galnelio.kpi.account.internals.start
{
    public class DomainAppInfo : alnevan.galnelio.property.Propertied
    {
        public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

        /// <summary>
        /// Writes the key into the property collection and returns this object, so calls can be
        /// chained.
        /// </summary>
        public DomainAppInfo DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public string DomainAppInfoResultContent()
        {
            return Properties.String("DomainAppInfoResultContent");
        }

        public DomainAppInfo DomainAppInfoResultContent(string domainAppInfoResultContent)
        {
            Properties.String("DomainAppInfoResultContent", domainAppInfoResultContent);
            return this;
        }

        /// <summary>
        /// A new instance starts its own property collection named DomainAppInfo.
        /// </summary>
        public DomainAppInfo()
            : base("DomainAppInfo")
        {
        }

        public DomainAppInfo(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Used as the item factory by DomainAppInfoCollection when it wraps stored data.
        /// </summary>
        public static DomainAppInfo Create(alnevan.galnelio.property.PropertyCollection properties)
        {
            return new DomainAppInfo(properties);
        }
    }

    public class DomainAppInfoCollection : alnevan.galnelio.property.PropertiedCollection<DomainAppInfo>
    {
        /// <summary>
        /// Both collection constructors hand Create to the base: one starts an empty named set, the
        /// other wraps loaded properties.
        /// </summary>
        public DomainAppInfoCollection(string name)
            : base(name, DomainAppInfo.Create)
        {
        }

        public DomainAppInfoCollection(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties, DomainAppInfo.Create)
        {
        }
    }
}
