/*
 * Converts AppGroupInfo objects to and from XML elements, working with the "AppGroupInfo" and
 * "AppGroupInfos" element names given to LoaderBase. Reading sets the scalar fields first, then
 * the nested app list and the parent app. Each nested AppInfo is handed to a new AppInfoLoader
 * built with this loader's Session. Writing mirrors reading: it stores enums and bools as their
 * ToString text and adds the nested elements only when there is data to write. Because of this, an
 * empty AppInfos list is not written, and reading the result back leaves AppInfos at the value the
 * new object already holds.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.app.launch;

namespace alnevan.galnelio.app.loader
{
    public class AppGroupInfoLoader : LoaderBase<AppGroupInfo>
    {
        /// <summary>
        /// Shared instance with a null session, so any AppInfoLoader it creates for nested elements
        /// also gets a null Session.
        /// </summary>
        public static readonly AppGroupInfoLoader Instance = new AppGroupInfoLoader(null);

        public AppGroupInfoLoader(SessionInstance session) : base("AppGroupInfo", "AppGroupInfos", session)
        {
        }

        /// <summary>
        /// The enum and bool reads pass Default or false as the fallback value for each field.
        /// </summary>
        protected override void createFromXml(XElement appGroupInfoXml, AppGroupInfo appGroupInfo)
        {
            appGroupInfo.Name = appGroupInfoXml.GetString("Name");
            appGroupInfo.Label = appGroupInfoXml.GetString("Label");
            appGroupInfo.AppScope = appGroupInfoXml.GetEnum<AppScope>("AppScope", AppScope.Default);
            appGroupInfo.IsAppBarVisible = appGroupInfoXml.GetBool("IsAppBarVisible", false);
            appGroupInfo.IsConfigurable = appGroupInfoXml.GetBool("IsConfigurable", false);
            appGroupInfo.IsStartup = appGroupInfoXml.GetBool("IsStartup", false);
            appGroupInfo.LaunchTargetIcon = appGroupInfoXml.GetEnum<LaunchTargetIcon>("LaunchTargetIcon", LaunchTargetIcon.Default);
            appGroupInfo.DisplayMode = appGroupInfoXml.GetEnum<AppGroupDisplayMode>("DisplayMode", AppGroupDisplayMode.Default);

            // The nested list is optional; when the element is absent, AppInfos keeps the value
            // the object already holds.
            var appInfosXml = appGroupInfoXml.Element("AppInfos");
            if (appInfosXml != null)
            {
                var loader = new AppInfoLoader(this.Session);
                var appInfos = loader.CreateListFromXml(appInfosXml);
                // A null list from the nested loader also leaves the existing AppInfos in place.
                if (appInfos != null)
                {
                    // ToList copies the loaded sequence into a List for the AppInfos property.
                    appGroupInfo.AppInfos = appInfos.ToList();
                }
            }

            // The parent app sits one level down, inside a ParentAppInfo wrapper. If the wrapper
            // has no AppInfo child, ParentAppInfo is not set.
            var containerAppInfoXml = appGroupInfoXml.Element("ParentAppInfo");
            if (containerAppInfoXml != null)
            {
                var loader = new AppInfoLoader(this.Session);
                var appInfoXml = containerAppInfoXml.Element("AppInfo");
                if (appInfoXml != null)
                {
                    appGroupInfo.ParentAppInfo = loader.CreateFromXml(appInfoXml);
                }
            }
        }

        protected override void createXml(AppGroupInfo appGroupInfo, XElement appGroupInfoXml)
        {
            appGroupInfoXml.SetValue("Name", appGroupInfo.Name);
            appGroupInfoXml.SetValue("Label", appGroupInfo.Label);
            // Enums are written by name and bools as "True" or "False", the text forms the Get
            // calls read back.
            appGroupInfoXml.SetValue("AppScope", appGroupInfo.AppScope.ToString());
            appGroupInfoXml.SetValue("IsAppBarVisible", appGroupInfo.IsAppBarVisible.ToString());
            appGroupInfoXml.SetValue("IsConfigurable", appGroupInfo.IsConfigurable.ToString());
            appGroupInfoXml.SetValue("IsStartup", appGroupInfo.IsStartup.ToString());
            appGroupInfoXml.SetValue("LaunchTargetIcon", appGroupInfo.LaunchTargetIcon.ToString());
            appGroupInfoXml.SetValue("DisplayMode", appGroupInfo.DisplayMode.ToString());

            // Both the null and the empty case skip the element, so no empty list element appears.
            if (appGroupInfo.AppInfos != null && appGroupInfo.AppInfos.Any())
            {
                var mappingXml = new AppInfoLoader(this.Session).CreateListXml(appGroupInfo.AppInfos);
                appGroupInfoXml.Add(mappingXml);
            }
            if (appGroupInfo.ParentAppInfo != null)
            {
                // Wraps the parent AppInfo in a ParentAppInfo element, the same shape
                // createFromXml expects.
                var containerAppInfoXml = new XElement("ParentAppInfo");
                var appInfoXml = new AppInfoLoader(this.Session).CreateXml(appGroupInfo.ParentAppInfo);
                containerAppInfoXml.Add(appInfoXml);
                appGroupInfoXml.Add(containerAppInfoXml);
            }
        }
    }
}
