/*
 * Reads and writes WorkBreakdownDetailItem objects as XML for the app resource loader.
 * createFromXml fills DetailType, Label, Value and EntityDefName after the base has handled its
 * own part, and createXml writes the same four values back, so a round trip keeps them.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.cost.loader
{
    public class WorkBreakdownDetailItemLoader : AppResourceLoaderBase<WorkBreakdownDetailItem>
    {
        /// <summary>
        /// "WorkBreakdownDetailItems" is also the element name WorkBreakdownDetailLoader looks for
        /// when reading a detail's items.
        /// </summary>
        public WorkBreakdownDetailItemLoader() : base("WorkBreakdownDetailItem", "WorkBreakdownDetailItems")
        {
        }

        protected override void createFromXml(XElement workBreakdownDetailItemXml, WorkBreakdownDetailItem workBreakdownDetailItem)
        {
            base.createFromXml(workBreakdownDetailItemXml, workBreakdownDetailItem);
            // Passes WorkBreakdownDetailType.Default as the fallback for DetailType; the other
            // three values have no fallback given here.
            workBreakdownDetailItem.DetailType = workBreakdownDetailItemXml.GetEnum<WorkBreakdownDetailType>("DetailType", WorkBreakdownDetailType.Default);
            workBreakdownDetailItem.Label = workBreakdownDetailItemXml.GetString("Label");
            workBreakdownDetailItem.Value = workBreakdownDetailItemXml.GetDecimal("Value");
            workBreakdownDetailItem.EntityDefName = workBreakdownDetailItemXml.GetString("EntityDefName");
        }

        protected override void createXml(WorkBreakdownDetailItem workBreakdownDetailItem, XElement workBreakdownDetailItemXml)
        {
            base.createXml(workBreakdownDetailItem, workBreakdownDetailItemXml);


            workBreakdownDetailItemXml.SetValue("DetailType", workBreakdownDetailItem.DetailType);
            workBreakdownDetailItemXml.SetValue("Label", workBreakdownDetailItem.Label);
            workBreakdownDetailItemXml.SetValue("Value", workBreakdownDetailItem.Value);
            workBreakdownDetailItemXml.SetValue("EntityDefName", workBreakdownDetailItem.EntityDefName);
        }
    }
}
