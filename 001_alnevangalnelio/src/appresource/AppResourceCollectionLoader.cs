/*
 * Loads and saves a typed collection of app resources. Every child element becomes a new T that
 * reads itself using the shared LoadCache, and saving appends each item's own XML in collection
 * order.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.appresource
{
    public class AppResourceCollectionLoader<T> : LoaderBase<AppResourceCollection<T>> where T : AppResource ,new ()
    {
        public AppResourceCollectionLoader() : base("ResourceCollection", "Resources") { }
        public AppResourceCollectionLoader(XName elementName, String parentXmlName) : base(elementName, parentXmlName) { }

        protected override void createFromXml(XElement parentXml, AppResourceCollection<T> collection)
        {
            foreach (XElement p in parentXml.Elements())
            {
                // The new() constraint lets each child get a fresh T; element names are not
                // checked.
                T r =  new T();
                r.CreateFromXml(p, LoadCache);
                collection.Add(r);
            }
        }

        protected override void createXml(AppResourceCollection<T> collection, XElement parentXml)
        {
            foreach (T r in collection)
            {
                
                parentXml.Add(r.CreateXml());
            }
        }
    }
}
