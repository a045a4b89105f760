/*
 * Maps a ViewDataSource to and from XML. It handles four string properties (Name, Description,
 * Source and SourceField) and an optional Select list, which it hands to a SelectLoader created on
 * each call.
 */
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Provides a means to serialise and de-serialise a <c>ViewDataSource</c>
    /// </summary>
    public class ViewDataSourceLoader : LoaderBase<ViewDataSource>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewDataSourceLoader()
            : base(XName.Get("DataSource"), XName.Get("DataSources"))
        { }

        /// <summary>
        /// Loads <c>ViewDataSource</c> properties from a XML element
        /// </summary>
        protected override void createFromXml(XElement appResourceXml, ViewDataSource appResource)
        {
            // Each string is read with GetString under the same name that SetValue uses below, so
            // every field round-trips by name.
            appResource.Name = appResourceXml.GetString(XName.Get("Name"));
            appResource.Description = appResourceXml.GetString(XName.Get("Description"));
            appResource.Source = appResourceXml.GetString(XName.Get("Source"));
            appResource.SourceField = appResourceXml.GetString(XName.Get("SourceField"));

            // Select is assigned only when a Select element exists; otherwise the property keeps
            // the value it had on the new object.
            if (appResourceXml.Element(XName.Get("Select")) != null)
            {
                SelectLoader selectsLoader = new SelectLoader();
                appResource.Select = selectsLoader.CreateListFromXml(appResourceXml.Element(XName.Get("Select")));
            }
        }

        /// <summary>
        /// Saves <c>ViewDataSource</c> properties to a XML element
        /// </summary>
        protected override void createXml(ViewDataSource appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue(XName.Get("Name"), appResource.Name);
            appResourceXml.SetValue(XName.Get("Description"), appResource.Description);
            appResourceXml.SetValue(XName.Get("Source"), appResource.Source);
            appResourceXml.SetValue(XName.Get("SourceField"), appResource.SourceField);

            // An empty Select list is not written, so after a reload Select is left unassigned
            // rather than set to an empty list.
            if (appResource.Select != null && appResource.Select.Count > 0)
            {
                SelectLoader selectsLoader = new SelectLoader();
                // The list is written under the Select name, which is the one the load side looks
                // for.
                appResourceXml.Add(selectsLoader.CreateXmlFromList(appResource.Select, XName.Get("Select")));
            }
        }
    }
}
