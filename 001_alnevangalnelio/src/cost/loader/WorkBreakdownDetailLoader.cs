/*
 * Reads and writes WorkBreakdownDetail objects as XML, including their nested items. A detail
 * carries the same four values as an item plus EntityId, and its items sit inside a
 * WorkBreakdownDetailItems element that a fresh WorkBreakdownDetailItemLoader reads or writes.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.cost.loader
{
    public class WorkBreakdownDetailLoader : AppResourceLoaderBase<WorkBreakdownDetail>
    {
        public WorkBreakdownDetailLoader() : base("WorkBreakdownDetail", "WorkBreakdownDetails")
        {
        }

        protected override void createFromXml(XElement workBreakdownDetailXml, WorkBreakdownDetail workBreakdownDetail)
        {
            base.createFromXml(workBreakdownDetailXml, workBreakdownDetail);
            workBreakdownDetail.DetailType = workBreakdownDetailXml.GetEnum<WorkBreakdownDetailType>("DetailType", WorkBreakdownDetailType.Default);
            workBreakdownDetail.Label = workBreakdownDetailXml.GetString("Label");
            workBreakdownDetail.Value = workBreakdownDetailXml.GetDecimal("Value");
            workBreakdownDetail.EntityDefName = workBreakdownDetailXml.GetString("EntityDefName");
            // EntityId is read with GetLong and exists only on the detail, not on its items.
            workBreakdownDetail.EntityId = workBreakdownDetailXml.GetLong("EntityId");

            // Items are optional: without this element, the WorkBreakdownDetailItems collection is
            // left as the object already holds it.
            XElement dataChildrenXml = workBreakdownDetailXml.Element("WorkBreakdownDetailItems");
            if (dataChildrenXml != null)
            {
                // ToList materialises the loaded items before they are added one by one to the
                // existing collection, which is appended to, not replaced.
                foreach (var child in new WorkBreakdownDetailItemLoader().CreateListFromXml(dataChildrenXml).ToList())
                {
                    workBreakdownDetail.WorkBreakdownDetailItems.Add(child);
                }
            }
        }

        protected override void createXml(WorkBreakdownDetail workBreakdownDetail, XElement workBreakdownDetailXml)
        {
            base.createXml(workBreakdownDetail, workBreakdownDetailXml);

            workBreakdownDetailXml.SetValue("DetailType", workBreakdownDetail.DetailType);
            workBreakdownDetailXml.SetValue("Label", workBreakdownDetail.Label);
            workBreakdownDetailXml.SetValue("Value", workBreakdownDetail.Value);
            workBreakdownDetailXml.SetValue("EntityDefName", workBreakdownDetail.EntityDefName);
            workBreakdownDetailXml.SetValue("EntityId", workBreakdownDetail.EntityId);

            // A null or empty item list writes no child element, which reads back as no items
            // added.
            if (workBreakdownDetail.WorkBreakdownDetailItems != null &&
                workBreakdownDetail.WorkBreakdownDetailItems.Count > 0)
            {
                workBreakdownDetailXml.Add(new WorkBreakdownDetailItemLoader().CreateListXml(
                    workBreakdownDetail.WorkBreakdownDetailItems));
            }

        }
    }
}
