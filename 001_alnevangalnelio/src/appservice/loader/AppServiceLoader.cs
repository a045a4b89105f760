/*
 * Converts AppService objects to and from XML. The base loader handles the common resource fields
 * first. Then the key is handled as a nested "Key" element through a shared EntityKeyLoader, and
 * the app name, label and description as plain values.
 */
using System.Text;

using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appservice.loader
{
    public class AppServiceLoader : AppResourceLoaderBase<AppService>
    {
        private static EntityKeyLoader _entityKeyLoader;

        static AppServiceLoader()
        {
            _entityKeyLoader = new EntityKeyLoader();
        }

        public AppServiceLoader() : base("AppService", "AppServices")
        { }

        protected override void createFromXml(XElement appServiceXml, AppService appService)
        {
            // Base fields are read before the service-specific ones.
            base.createFromXml(appServiceXml, appService);

            XElement keyXml = appServiceXml.Element("Key");
            // The key is assigned only when a "Key" element exists; otherwise the object keeps
            // whatever key it already had.
            if (keyXml != null)
            {
                appService.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            appService.AppName = appServiceXml.GetString("AppName");
            appService.Label = appServiceXml.GetString("Label");
            appService.Description = appServiceXml.GetString("Description");
        }

        protected override void createXml(AppService appService, XElement appServiceXml)
        {
            base.createXml(appService, appServiceXml);

            // A null key is left out of the XML, and reading that XML back does not assign a key.
            if (appService.Key != null)
            {
                appServiceXml.Add(_entityKeyLoader.CreateXml(appService.Key, "Key"));
            }

            appServiceXml.SetValue("AppName", appService.AppName);
            appServiceXml.SetValue("Label", appService.Label);
            appServiceXml.SetValue("Description", appService.Description);
        }
    }
}
