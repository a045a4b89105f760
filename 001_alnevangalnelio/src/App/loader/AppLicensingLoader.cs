/*
 * Converts AppLicensing to and from XML as a list of app references: an Apps element with one App
 * child per reference, each carrying it under Ref. Reading appends to appLicensing.Apps, and
 * writing leaves out Apps when the list is null or empty.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppLicensingLoader : LoaderBase<AppLicensing>
    {
        public static class Xml
        {
            public const string Licensing = "Licensing";
            public const string Licensings = "Licensings";
            public const string App = "App";
            public const string Apps = "Apps";
            public const string Ref = "Ref";
        }

        public AppLicensingLoader()
            : base(Xml.Licensing, Xml.Licensings)
        { }

        protected override void createFromXml(XElement appLicensingXml, AppLicensing appLicensing)
        {
            XElement appsXml = appLicensingXml.Element(Xml.Apps);
            if (appsXml != null)
            {
                // Every App child is taken, including repeats, so duplicate references stay
                // duplicated. Apps must already be a non-null collection.
                foreach (XElement appXml in appsXml.Elements(Xml.App))
                {
                    string appRef = appXml.GetString(Xml.Ref);
                    appLicensing.Apps.Add(appRef);
                }
            }
        }

        protected override void createXml(AppLicensing appLicensing, XElement appLicensingXml)
        {
            // An empty list writes nothing, and reading that back adds no references.
            if (appLicensing.Apps != null && appLicensing.Apps.Count > 0)
            {
                var appsXml = new XElement(Xml.Apps);
                foreach (string appRef in appLicensing.Apps)
                {
                    var appXml = new XElement(Xml.App);
                    appXml.SetValue(Xml.Ref, appRef);

                    appsXml.Add(appXml);
                }

                appLicensingXml.Add(appsXml);
            }
        }
    }
}
