/*
 * Maps AppGroup resources to and from XML. The base resource loader handles its shared fields
 * first, then this class adds the group's own fields. Enum fields are read as strings and parsed
 * with a Default fallback, and the Apps collection goes through
 * AppResourceCollectionLoader<AppRef>. Writing follows the same order and omits Apps when it is
 * empty.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
    public class AppGroupLoader : AppResourceLoaderBase<AppGroup>
    {
        public AppGroupLoader() : base("AppGroup", "AppGroups")
        {
        }

        protected override void createFromXml(XElement appGroupXml, AppGroup appGroup)
        {
            // The base fields come first so the group fields are added on top of a filled-in
            // resource.
            base.createFromXml(appGroupXml, appGroup);

            appGroup.Label = appGroupXml.GetString("Label");
            appGroup.AppScope = EnumHelper<AppScope>.Parse(appGroupXml.GetString("AppScope"), AppScope.Default);
            appGroup.SubAppDisplay = EnumHelper<SubAppDisplay>.Parse(appGroupXml.GetString("SubAppDisplay"), SubAppDisplay.Default);
            // IsConfigurable is a BooleanType enum rather than a bool, so it is written by its
            // enum name.
            appGroup.IsConfigurable = EnumHelper<BooleanType>.Parse(appGroupXml.GetString("IsConfigurable"), BooleanType.Default);
            appGroup.DisplayMode = EnumHelper<AppGroupDisplayMode>.Parse(appGroupXml.GetString("DisplayMode"), AppGroupDisplayMode.Default);

            var appsXml = appGroupXml.Element("Apps");
            if (appsXml != null)
            {
                var loader = new AppResourceCollectionLoader<AppRef>();
                appGroup.Apps = loader.CreateFromXml(appsXml);
            }
        }

        protected override void createXml(AppGroup appGroup, XElement appGroupXml)
        {
            base.createXml(appGroup, appGroupXml);

            appGroupXml.SetValue("Label", appGroup.Label);
            appGroupXml.SetValue("AppScope", appGroup.AppScope.ToString());
            appGroupXml.SetValue("SubAppDisplay", appGroup.SubAppDisplay.ToString());
            appGroupXml.SetValue("IsConfigurable", appGroup.IsConfigurable.ToString());
            appGroupXml.SetValue("DisplayMode", appGroup.DisplayMode.ToString());

            // A null or empty Apps collection writes no Apps element, and reading that back leaves
            // Apps unset.
            if (appGroup.Apps != null && appGroup.Apps.Any())
            {
                var mappingLoader = new AppResourceCollectionLoader<AppRef>();
                appGroupXml.Add(mappingLoader.CreateXml(appGroup.Apps));
            }
        }
    }
}
