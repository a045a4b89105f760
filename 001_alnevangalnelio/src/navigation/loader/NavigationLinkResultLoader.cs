/*
 * Reuses the request field mapping under NavigationLinkResult element names and adds the result's
 * own Link property.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.navigation.loader
{
    public class NavigationLinkResultLoader : NavigationLinkRequestLoader<NavigationLinkResult>
    {
        public NavigationLinkResultLoader() : base("NavigationLinkResult", "NavigationLinkResults") { }

        protected override void createFromXml(XElement navigationLinkResultXml, NavigationLinkResult navigationLinkResult)
        {
            base.createFromXml(navigationLinkResultXml, navigationLinkResult);
            // Reads the same Link element as the base, filling the Link declared on
            // NavigationLinkResult that the base mapping does not reach; LinkText and Label are
            // not read.
            navigationLinkResult.Link = navigationLinkResultXml.GetString("Link");
        }

        protected override void createXml(NavigationLinkResult navigationLinkResult, XElement navigationLinkResultXml)
        {
            base.createXml(navigationLinkResult, navigationLinkResultXml);
            navigationLinkResultXml.SetValue("Link", navigationLinkResult.Link);
        }
    }
}
