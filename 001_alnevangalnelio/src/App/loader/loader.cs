/*
 * Converts app assemblies to and from XML, and maps app flows onto XML through a loader base
 * class. AppAssemblyLoader walks an assembly tree recursively. Each AppAssembly element carries
 * three text values and the file bytes as Base64 text, plus nested ResourceAssemblies and
 * RequiredAssemblies lists of further AppAssembly elements. AppFlowLoader supplies only the
 * per-item field mapping, and the element names it passes to LoaderBase decide how single flows
 * and flow lists are wrapped. The AppFlowLoaderXml constants serve as keys for both writing and
 * reading, so the two directions stay in step.
 */
using System.Xml.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
    public class AppAssemblyLoader
    {
        /// <summary>
        /// Builds an assembly and, depth first, every nested resource and required assembly. Each
        /// child element is parsed by a recursive call, so a child's own lists are read before its
        /// next sibling.
        /// </summary>
        public AppAssembly CreateFromXml(XElement appAssemblyXml)
        {
            AppAssembly appAssembly = new AppAssembly();

            appAssembly.Culture = appAssemblyXml.GetString("Culture");
            appAssembly.Name = appAssemblyXml.GetString("Name");
            appAssembly.FileName = appAssemblyXml.GetString("FileName");
            // The XML holds the file bytes as Base64 text, matching the Base64.Encode call in
            // CreateXml.
            appAssembly.FileData = Base64.Decode(appAssemblyXml.GetString("FileData"));
            XElement resourceAssembliesXml = appAssemblyXml.Element("ResourceAssemblies");
            // Both list wrappers are optional on read. An absent wrapper leaves that list as the
            // AppAssembly constructor created it, although CreateXml writes both wrappers every
            // time.
            if (resourceAssembliesXml != null)
            {
                foreach (XElement resourceAssemblyXml in resourceAssembliesXml.Elements("AppAssembly"))
                {
                    appAssembly.ResourceAssemblies.Add(CreateFromXml(resourceAssemblyXml));
                }
            }
            XElement requiredAssembliesXml = appAssemblyXml.Element("RequiredAssemblies");
            if (requiredAssembliesXml != null)
            {
                // Only child elements named AppAssembly are read, and any other children of the
                // wrapper are ignored.
                foreach (XElement resourceAssemblyXml in requiredAssembliesXml.Elements("AppAssembly"))
                {
                    appAssembly.RequiredAssemblies.Add(CreateFromXml(resourceAssemblyXml));
                }
            }
            return appAssembly;
        }

        /// <summary>
        /// Mirrors CreateFromXml by writing the four values and then both list wrappers, recursing
        /// into each child, so CreateFromXml can read the result back.
        /// </summary>
        public XElement CreateXml(AppAssembly appAssembly)
        {
            XElement appAssemblyXml = new XElement("AppAssembly");

            appAssemblyXml.SetValue("Culture", appAssembly.Culture);
            appAssemblyXml.SetValue("Name", appAssembly.Name);
            appAssemblyXml.SetValue("FileName", appAssembly.FileName);
            appAssemblyXml.SetValue("FileData", Base64.Encode(appAssembly.FileData));
            // The wrapper is added even when the list is empty, so written XML always contains
            // both a ResourceAssemblies and a RequiredAssemblies element.
            XElement resourceAssembliesXml = new XElement("ResourceAssemblies");
            foreach (AppAssembly resourceAssembly in appAssembly.ResourceAssemblies)
            {
                resourceAssembliesXml.Add(CreateXml(resourceAssembly));
            }
            appAssemblyXml.Add(resourceAssembliesXml);
            XElement requiredAssembliesXml = new XElement("RequiredAssemblies");
            foreach (AppAssembly resourceAssembly in appAssembly.RequiredAssemblies)
            {
                requiredAssembliesXml.Add(CreateXml(resourceAssembly));
            }
            appAssemblyXml.Add(requiredAssembliesXml);
            return appAssemblyXml;
        }
    }

    public static class AppFlowLoaderXml
    {
        public const string AppFlow = "AppFlow";
        public const string AppFlows = "AppFlows";
        public const string Name = "Name";
        public const string Event = "Event";
        public const string Label = "Label";
        public const string SourceApp = "SourceApp";
        public const string TargetApp = "TargetApp";
        public const string TargetResource = "TargetResource";
        public const string PlatformScript = "PlatformScript";
        /// <summary>
        /// Lists the seven per-flow field names. AppFlow and AppFlows are left out because they
        /// name the item and list elements, not fields.
        /// </summary>
        public static string[] AllAttributes = new string[]
        {
            AppFlowLoaderXml.Name,
            AppFlowLoaderXml.Event,
            AppFlowLoaderXml.Label,
            AppFlowLoaderXml.SourceApp,
            AppFlowLoaderXml.TargetApp,
            AppFlowLoaderXml.TargetResource,
            AppFlowLoaderXml.PlatformScript
        };
    }

    public class AppFlowLoader : LoaderBase<AppFlow>
    {
        /// <summary>
        /// AppFlow names each item element and AppFlows the list element. The second constructor
        /// also hands a session to the base loader.
        /// </summary>
        public AppFlowLoader() : base(AppFlowLoaderXml.AppFlow, AppFlowLoaderXml.AppFlows) { }
        public AppFlowLoader(SessionInstance session) : base(AppFlowLoaderXml.AppFlow, AppFlowLoaderXml.AppFlows, session) { }
        /// <summary>
        /// Writes each flow field onto the item element provided by the base loader, using the same
        /// constant keys that createFromXml reads.
        /// </summary>
        protected override void createXml(AppFlow appFlow, XElement appFlowXml)
        {
            appFlowXml.SetValue(AppFlowLoaderXml.Name, appFlow.Name);
            appFlowXml.SetValue(AppFlowLoaderXml.Label, appFlow.Label);
            appFlowXml.SetValue(AppFlowLoaderXml.Event, appFlow.Event);
            appFlowXml.SetValue(AppFlowLoaderXml.SourceApp, appFlow.SourceApp);
            appFlowXml.SetValue(AppFlowLoaderXml.TargetApp, appFlow.TargetApp);
            appFlowXml.SetValue(AppFlowLoaderXml.TargetResource, appFlow.TargetResource);
            appFlowXml.SetValue(AppFlowLoaderXml.PlatformScript, appFlow.PlatformScript);
        }

        /// <summary>
        /// Fills a flow object supplied by the base loader from the values that createXml wrote,
        /// key for key.
        /// </summary>
        protected override void createFromXml(XElement appFlowXml, AppFlow appFlow)
        {
            appFlow.Name = appFlowXml.GetString(AppFlowLoaderXml.Name);
            appFlow.Label = appFlowXml.GetString(AppFlowLoaderXml.Label);
            appFlow.Event = appFlowXml.GetString(AppFlowLoaderXml.Event);
            appFlow.SourceApp = appFlowXml.GetString(AppFlowLoaderXml.SourceApp);
            appFlow.TargetApp = appFlowXml.GetString(AppFlowLoaderXml.TargetApp);
            appFlow.TargetResource = appFlowXml.GetString(AppFlowLoaderXml.TargetResource);
            appFlow.PlatformScript = appFlowXml.GetString(AppFlowLoaderXml.PlatformScript);
        }
    }
}
