/*
 * Stores an AppHostType as a single XML element whose text content is the Name. No attributes or
 * child elements are written.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
    public class AppHostTypeLoader : LoaderBase<AppHostType>
    {
        public AppHostTypeLoader() : base("AppHostType", "AppHostTypes")
        {
        }

        protected override void createFromXml(XElement appHostTypeXml, AppHostType appResource)
        {
            // XElement.Value joins the text of every descendant, so any child elements are merged
            // into the Name.
            appResource.Name = appHostTypeXml.Value;
        }

        protected override void createXml(AppHostType appResource, XElement appResourceXml)
        {
            // Setting Value replaces any existing child content with the Name text.
            appResourceXml.Value = appResource.Name;
        }

    }
}
