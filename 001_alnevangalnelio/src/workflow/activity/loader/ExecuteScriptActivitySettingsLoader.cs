/*
 * Maps ExecuteScriptActivitySettings to and from an ExecuteScriptSettings element that holds a
 * PlatformScript child and an optional When condition list. Sibling loaders build their helper
 * loaders per call. This one keeps a single ConditionalLoader and a single ScriptSettingsLoader in
 * static fields, so every instance and every call uses the same two helper objects.
 */
using System.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class ExecuteScriptActivitySettingsLoader : LoaderBase<ExecuteScriptActivitySettings>
    {
        private static ConditionalLoader _conditionalLoader = null;
        private static ScriptSettingsLoader _scriptSettingsLoader = null;

        /// <summary>
        /// The static constructor runs once, before the first instance is created or any static
        /// member is used, so both fields are set before createFromXml or createXml can run.
        /// </summary>
        static ExecuteScriptActivitySettingsLoader()
        {
            _conditionalLoader = new ConditionalLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        public ExecuteScriptActivitySettingsLoader() : 
                base("ExecuteScriptSettings", "ExecuteScriptSettings")
        {
        }

        protected override void createFromXml(XElement executeScriptActivitySettingsXml, ExecuteScriptActivitySettings executeScriptActivitySettings)
        {
            executeScriptActivitySettings.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(executeScriptActivitySettingsXml, "PlatformScript", false);

            XElement? whenElement = executeScriptActivitySettingsXml.Element("When");
            if (whenElement != null)
            {
                // If no When element exists, Conditions keeps whatever value the settings object
                // already had.
                executeScriptActivitySettings.Conditions = _conditionalLoader.CreateListFromXml(whenElement, false);
            }
        }

        protected override void createXml(ExecuteScriptActivitySettings executeScriptActivitySettings, XElement executeScriptActivitySettingsXml)
        {
            _scriptSettingsLoader.CreateInParentXml(executeScriptActivitySettingsXml, "PlatformScript", executeScriptActivitySettings.PlatformScript);
            if (executeScriptActivitySettings.Conditions != null && executeScriptActivitySettings.Conditions.Any())
            {
                XElement whenElement = _conditionalLoader.CreateXmlFromList(executeScriptActivitySettings.Conditions, "When");
                executeScriptActivitySettingsXml.Add(whenElement);
            }
        }
    }
}
