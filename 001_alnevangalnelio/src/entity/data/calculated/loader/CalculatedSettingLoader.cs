/*
 * Maps a CalculatedSetting to and from XML. createFromXml reads the scalar fields, then an
 * optional DataSourceParameters element through ParameterCollectionLoader and an optional
 * CalculatedTriggers element whose CalculatedTrigger children are each loaded by
 * CalculatedTriggerLoader. createXml writes the same fields and child elements in the same order.
 * The base class receives the element and list names and the session, which the trigger loader is
 * also given.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.data.calculated.loader
{
    public class CalculatedSettingLoader : LoaderBase<CalculatedSetting>
    {
        public CalculatedSettingLoader(SessionInstance session) : base("CalculatedSetting", "CalculatedSettings", session)
        {
        }

        protected override void createFromXml(XElement calculatedSettingXml, CalculatedSetting calculatedSetting)
        {
            calculatedSetting.Id = calculatedSettingXml.GetLong("Id");
            // CalculationType.Default is supplied to the parse as the fallback value.
            calculatedSetting.CalculationType = EnumHelper<CalculationType>.Parse(calculatedSettingXml.GetString("CalculationType"), CalculationType.Default);
            calculatedSetting.DataSourceName = calculatedSettingXml.GetString("DataSourceName");
            calculatedSetting.ScriptName = calculatedSettingXml.GetString("ScriptName");
            calculatedSetting.Formula = calculatedSettingXml.GetString("Formula");

            XElement parametersXml = calculatedSettingXml.Element("DataSourceParameters");
            // Without a DataSourceParameters element, the setting's parameters are left as they
            // were.
            if (parametersXml != null)
            {
                ParameterCollectionLoader parameterCollectionLoader = new ParameterCollectionLoader();
                calculatedSetting.DataSourceParameters = parameterCollectionLoader.CreateFromXml(parametersXml);
            }

            XElement triggersXml = calculatedSettingXml.Element("CalculatedTriggers");
            if (triggersXml != null)
            {
                // Only direct CalculatedTrigger children are read; each loaded trigger is appended
                // to the setting's existing Triggers list in document order.
                var triggerXmlList = triggersXml.Elements("CalculatedTrigger");
                CalculatedTriggerLoader calculatedTriggerLoader = new CalculatedTriggerLoader(Session);
                foreach (var triggerXml in triggerXmlList)
                {
                    calculatedSetting.Triggers.Add(calculatedTriggerLoader.CreateFromXml(triggerXml));
                }
            }
        }

        protected override void createXml(CalculatedSetting calculatedSetting, XElement calculatedSettingXml)
        {
            calculatedSettingXml.SetValue("Id", calculatedSetting.Id);
            // The enum is written by name, which the parse in createFromXml reads back.
            calculatedSettingXml.SetValue("CalculationType", calculatedSetting.CalculationType.ToString());
            calculatedSettingXml.SetValue("DataSourceName", calculatedSetting.DataSourceName);
            calculatedSettingXml.SetValue("ScriptName", calculatedSetting.ScriptName);
            calculatedSettingXml.SetValue("Formula", calculatedSetting.Formula);

            if (calculatedSetting.DataSourceParameters != null)
            {
                var collectionLoader = new ParameterCollectionLoader();
                calculatedSettingXml.Add(collectionLoader.CreateXml(calculatedSetting.DataSourceParameters, "DataSourceParameters"));
            }

            if (calculatedSetting.Triggers != null)
            {
                CalculatedTriggerLoader calculatedTriggerLoader = new CalculatedTriggerLoader(Session);
                // The trigger list element comes from the trigger loader, whose base names
                // CalculatedTrigger and CalculatedTriggers match the names that createFromXml
                // reads.
                calculatedSettingXml.Add(calculatedTriggerLoader.CreateListXml(calculatedSetting.Triggers));
            }
        }

        /// <summary>
        /// The element name this loader reads and writes.
        /// </summary>
        public static class Xml
        {
            public const string CalculatedSetting = "CalculatedSetting";
        }
    }
}
