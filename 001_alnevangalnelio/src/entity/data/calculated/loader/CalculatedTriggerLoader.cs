/*
 * Maps one CalculatedTrigger to and from an XML element: the link attribute, trigger attribute and
 * trigger entity definition names as strings, plus a trigger type enum. CalculatedSettingLoader
 * uses it to read and write a setting's triggers.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.data.calculated.loader
{
    public class CalculatedTriggerLoader : LoaderBase<CalculatedTrigger>
    {
        /// <summary>
        /// The two names match the CalculatedTrigger and CalculatedTriggers elements that
        /// CalculatedSettingLoader reads.
        /// </summary>
        public CalculatedTriggerLoader(SessionInstance session) : base("CalculatedTrigger", "CalculatedTriggers", session)
        {
        }

        protected override void createFromXml(XElement calculatedTriggerXml, CalculatedTrigger calculatedTrigger)
        {
            calculatedTrigger.LinkAttributeName = calculatedTriggerXml.GetString("LinkAttributeName");
            calculatedTrigger.TriggerAttributeName = calculatedTriggerXml.GetString("TriggerAttributeName");
            calculatedTrigger.TriggerEntityDefName = calculatedTriggerXml.GetString("TriggerEntityDefName");
            // TriggerType is parsed with CalculatedTriggerType.Default as the fallback; createXml
            // writes the enum name, so a round trip keeps the value.
            calculatedTrigger.TriggerType = EnumHelper<CalculatedTriggerType>.Parse(calculatedTriggerXml.GetString("TriggerType"), CalculatedTriggerType.Default);
        }

        protected override void createXml(CalculatedTrigger calculatedTrigger, XElement calculatedTriggerXml)
        {
            calculatedTriggerXml.SetValue("LinkAttributeName", calculatedTrigger.LinkAttributeName);
            calculatedTriggerXml.SetValue("TriggerAttributeName", calculatedTrigger.TriggerAttributeName);
            calculatedTriggerXml.SetValue("TriggerEntityDefName", calculatedTrigger.TriggerEntityDefName);
            calculatedTriggerXml.SetValue("TriggerType", calculatedTrigger.TriggerType.ToString());
        }
    }
}
