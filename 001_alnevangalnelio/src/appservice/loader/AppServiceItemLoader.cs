/*
 * Converts AppServiceItem objects to and from XML. The authentication user and token are plain
 * values. The app service is a nested "AppService" element handled by a shared AppServiceLoader.
 */
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

using AppServiceItem = alnevan.galnelio.appservice.AppServiceItem;
using System.Xml.Linq;

namespace alnevan.galnelio.appservice.loader
{
    public class AppServiceItemLoader : LoaderBase< AppServiceItem >
    {
        private static AppServiceLoader _appServiceLoader;

        static AppServiceItemLoader()
        {
            // A single AppServiceLoader is shared by every instance of this loader.
            _appServiceLoader = new AppServiceLoader();
        }

        public AppServiceItemLoader() : base("AppServiceItem", "AppServiceItems" )
        {
        }

        protected override void createFromXml(XElement appServiceItemXml, AppServiceItem appServiceItem )
        {
            appServiceItem.AuthenticationUser = appServiceItemXml.GetString( "AuthenticationUser" );
            appServiceItem.AuthenticationToken = appServiceItemXml.GetString("AuthenticationToken");

            // When the element is missing, AppService is left unset rather than created empty.
            XElement appServiceXml = appServiceItemXml.Element("AppService");
            if ( appServiceXml != null )
            {
                appServiceItem.AppService = _appServiceLoader.CreateFromXml(appServiceXml);
            }
        }

        protected override void createXml(AppServiceItem  appServiceItem, XElement appServiceItemXml )
        {
            appServiceItemXml.SetValue("AuthenticationUser", appServiceItem.AuthenticationUser );
            appServiceItemXml.SetValue("AuthenticationToken", appServiceItem.AuthenticationToken);

            // A null AppService writes no nested element, so reading the XML back also leaves
            // AppService unset.
            if ( appServiceItem.AppService != null )                        
                appServiceItemXml.Add( _appServiceLoader.CreateXml( appServiceItem.AppService ) );           
        }
    }
}
