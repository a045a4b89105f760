/*
 * Maps a NavigationLinkRequest, or a subtype given as T, to and from XML. Each property gets its
 * own child element, and an optional nested Parameters element is handled by
 * ParameterCollectionLoader. The second constructor lets subtypes such as
 * NavigationLinkResultLoader use their own root element names while reusing these field mappings.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.navigation.loader
{
    public class NavigationLinkRequestLoader<T> : LoaderBase<T> where T : NavigationLinkRequest, new()
    {
        public NavigationLinkRequestLoader() : base("NavigationLinkRequest", "NavigationLinkRequests") {}
        public NavigationLinkRequestLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName) {}

        /// <summary>
        /// Parameters is left untouched when there is no Parameters element, which for both request
        /// and result types means it stays null.
        /// </summary>
        protected override void createFromXml(XElement navigationLinkRequestXml, T navigationLinkRequest)
        {
            navigationLinkRequest.DomainKey = navigationLinkRequestXml.GetString("DomainKey");
            // Link is read into the property as seen through NavigationLinkRequest;
            // NavigationLinkResultLoader reads the same element again for its own hiding Link.
            navigationLinkRequest.EntityId = navigationLinkRequestXml.GetLong("EntityId");
            navigationLinkRequest.Link = navigationLinkRequestXml.GetString("Link");
            navigationLinkRequest.PartitionId = navigationLinkRequestXml.GetLong("PartitionId");
            navigationLinkRequest.HubDefName = navigationLinkRequestXml.GetString("HubDefName");
            navigationLinkRequest.HubDefStartName = navigationLinkRequestXml.GetString("HubDefStartName");

            XElement parametersXml = navigationLinkRequestXml.Element("Parameters");
            if (parametersXml != null)
            {
                ParameterCollectionLoader parametersLoader = new ParameterCollectionLoader();
                navigationLinkRequest.Parameters = parametersLoader.CreateFromXml(parametersXml);
            }
        }

        protected override void createXml(T navigationLinkRequest, XElement navigationLinkRequestXml)
        {
            navigationLinkRequestXml.SetValue("DomainKey", navigationLinkRequest.DomainKey);
            navigationLinkRequestXml.SetValue("EntityId", navigationLinkRequest.EntityId);
            navigationLinkRequestXml.SetValue("Link", navigationLinkRequest.Link);
            navigationLinkRequestXml.SetValue("PartitionId", navigationLinkRequest.PartitionId);
            navigationLinkRequestXml.SetValue("HubDefName", navigationLinkRequest.HubDefName);
            navigationLinkRequestXml.SetValue("HubDefStartName", navigationLinkRequest.HubDefStartName);

            // A null or empty collection writes no Parameters element, so after a round trip an
            // empty collection comes back as null.
            if (navigationLinkRequest.Parameters?.Any() == true)
            {
                ParameterCollectionLoader parametersLoader = new ParameterCollectionLoader();
                XElement parametersXml = parametersLoader.CreateXml(navigationLinkRequest.Parameters);
                navigationLinkRequestXml.Add(parametersXml);
            }
        }
    }
}
