/*
 * Maps InvokeMethodActivitySettings to and from an InvokeMethodSettings element. ClassName and
 * MethodName are simple values, a PlatformScript child goes through ScriptSettingsLoader, and an
 * optional When list goes through ConditionalLoader. Both helper loaders are created fresh inside
 * each method call instead of being shared. Reading and writing use the same element names.
 */
using System.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class InvokeMethodActivitySettingsLoader : LoaderBase<InvokeMethodActivitySettings>
    {
        public InvokeMethodActivitySettingsLoader() : 
                base("InvokeMethodSettings", "InvokeMethodSettings")
        {
        }

        protected override void createFromXml(XElement invokeMethodActivitySettingsXml, InvokeMethodActivitySettings invokeMethodActivitySettings)
        {
            invokeMethodActivitySettings.ClassName = invokeMethodActivitySettingsXml.GetString("ClassName");
            invokeMethodActivitySettings.MethodName = invokeMethodActivitySettingsXml.GetString("MethodName");

            var scriptSettingsLoader = new ScriptSettingsLoader();
            // The false final argument is the same value ExecuteScriptActivitySettingsLoader
            // passes when it reads its PlatformScript.
            invokeMethodActivitySettings.PlatformScript = scriptSettingsLoader.CreateFromParentXml(invokeMethodActivitySettingsXml, "PlatformScript", false);

            var conditionalLoader = new ConditionalLoader();
            XElement? whenElement = invokeMethodActivitySettingsXml.Element("When");
            // A missing When element leaves Conditions untouched. On write, a null or empty list
            // emits no When element, so those two cases produce the same XML.
            if (whenElement != null)
            {
                invokeMethodActivitySettings.Conditions = conditionalLoader.CreateListFromXml(whenElement, false);
            }
        }

        protected override void createXml(InvokeMethodActivitySettings invokeMethodActivitySettings, XElement invokeMethodActivitySettingsXml)
        {
            invokeMethodActivitySettingsXml.SetValue("ClassName", invokeMethodActivitySettings.ClassName);
            invokeMethodActivitySettingsXml.SetValue("MethodName", invokeMethodActivitySettings.MethodName);
            var scriptSettingsLoader = new ScriptSettingsLoader();
            // The script is written under the same PlatformScript child name that createFromXml
            // reads from.
            scriptSettingsLoader.CreateInParentXml(invokeMethodActivitySettingsXml, "PlatformScript", invokeMethodActivitySettings.PlatformScript);
            if (invokeMethodActivitySettings.Conditions != null && invokeMethodActivitySettings.Conditions.Any())
            {
                var conditionalLoader = new ConditionalLoader();
                XElement whenElement = conditionalLoader.CreateXmlFromList(invokeMethodActivitySettings.Conditions, "When");
                invokeMethodActivitySettingsXml.Add(whenElement);
            }
        }
    }
}
