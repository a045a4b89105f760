/*
 * Keeps one app's account data for a domain in a property collection: a domain key, an app name
 * and the content as text. Each value has a getter and a setter overload under one name. The
 * setters write the property and return the same object, so calls can be chained.
 * AppAccountDataCollection builds its items through the static Create factory.
 */
using System;



namespace alnevan.galnelio.kpi.account.internals.start
{
    public class AppAccountData : alnevan.galnelio.property.Propertied
    {
        public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

        /// <summary>
        /// Stores the key and returns this object, so further setters can follow in one expression.
        /// </summary>
        public AppAccountData DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public string AppName()
        {
            return Properties.String("AppName");
        }

        public AppAccountData AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        public string AccountDataContent()
        {
            return Properties.String("AccountDataContent");
        }

        public AppAccountData AccountDataContent(string appAccountData)
        {
            Properties.String("AccountDataContent", appAccountData);
            return this;
        }

        /// <summary>
        /// A new instance starts its own property collection named AppAccountData; the other
        /// constructor wraps a collection that already holds data.
        /// </summary>
        public AppAccountData()
            : base("AppAccountData")
        {
        }

        public AppAccountData(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Passed to the collection base as a delegate so it can wrap each stored property set as
        /// an item.
        /// </summary>
        public static AppAccountData Create(alnevan.galnelio.property.PropertyCollection properties)
        {
            return new AppAccountData(properties);
        }
    }

    public class AppAccountDataCollection : alnevan.galnelio.property.PropertiedCollection<AppAccountData>
    {
        /// <summary>
        /// Starts an empty collection under the given name; the other constructor wraps stored
        /// data, and both use Create for items.
        /// </summary>
        public AppAccountDataCollection(string name)
            : base(name, AppAccountData.Create)
        {
        }

        public AppAccountDataCollection(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties, AppAccountData.Create)
        {
        }
    }
}
