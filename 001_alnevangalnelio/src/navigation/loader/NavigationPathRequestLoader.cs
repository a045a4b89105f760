/*
 * Maps a NavigationPathRequest, or a subtype given as T, to and from XML. The Key goes through
 * EntityKeyLoader with this loader's Session, and EntityDef is a plain child element.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.navigation.loader
{
    public class NavigationPathRequestLoader<T> : LoaderBase<T> where T : NavigationPathRequest, new()
    {
        public NavigationPathRequestLoader() : base("NavigationPathRequest", "NavigationPathRequests") {}
        public NavigationPathRequestLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName) {}

        protected override void createFromXml(XElement navigationPathRequestXml, T navigationPathRequest)
        {
            // Without a Key element, Key keeps what T's constructor set, which is a new EntityKey
            // for both the request and the result type.
            XElement keyXml = navigationPathRequestXml.Element("Key");
            if (keyXml != null)
            {
                EntityKeyLoader keyLoader = new EntityKeyLoader(Session);
                navigationPathRequest.Key = keyLoader.CreateFromXml(keyXml);
            }
            navigationPathRequest.EntityDef = navigationPathRequestXml.GetString("EntityDef");
        }

        protected override void createXml(T navigationPathRequest, XElement navigationPathRequestXml)
        {
            // A null Key writes no Key element; otherwise the Key element is added before
            // EntityDef.
            if (navigationPathRequest.Key != null)
            {
                EntityKeyLoader keyLoader = new EntityKeyLoader(Session);
                navigationPathRequestXml.Add(keyLoader.CreateXml(navigationPathRequest.Key, "Key"));
            }
            navigationPathRequestXml.SetValue("EntityDef", navigationPathRequest.EntityDef);
        }
    }
}
