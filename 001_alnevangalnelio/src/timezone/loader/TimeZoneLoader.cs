/*
 * Maps TimeZone objects to and from XML and hands the nested list of daylight rules to
 * AdjustmentLoader. TimeZoneController uses it to parse a single TimeZone element or a whole
 * TimeZones list from command results.
 */
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.timezone;

namespace alnevan.galnelio.timezone.loader
{
    public class TimeZoneLoader : LoaderBase<TimeZone>
    {
        public TimeZoneLoader()
            : base("TimeZone", "TimeZones")
        {
        }

        protected override void createFromXml(XElement timeZoneXml, TimeZone timeZone)
        {
            timeZone.Id = timeZoneXml.GetLong("Id");
            timeZone.LocalizedDisplayName = timeZoneXml.GetString("LocalizedDisplayName");
            timeZone.ResourceKey = timeZoneXml.GetString("ResourceKey");
            timeZone.BaseUtcOffset = timeZoneXml.GetTimeSpan("BaseUtcOffset");
            var adjustmentsRoot = timeZoneXml.Element("Adjustments");

            // Without an Adjustments child the property keeps its current value; a TimeZone from
            // the parameterless constructor already holds an empty list.
            if (adjustmentsRoot != null)
            {
                timeZone.Adjustments = new AdjustmentLoader().CreateListFromXml(adjustmentsRoot).ToList();
            }
            
        }

        protected override void createXml(TimeZone timeZone, XElement timeZoneXml)
        {
            timeZoneXml.SetValue("Id", timeZone.Id);
            timeZoneXml.SetValue("LocalizedDisplayName", timeZone.LocalizedDisplayName);
            timeZoneXml.SetValue("ResourceKey", timeZone.ResourceKey);
            timeZoneXml.SetValue("BaseUtcOffset", timeZone.BaseUtcOffset);

            // The list is written through AdjustmentLoader, whose base names are Adjustment and
            // Adjustments; createFromXml looks for that same Adjustments container.
            timeZoneXml.Add(new AdjustmentLoader().CreateListXml(timeZone.Adjustments));

        }
    }
}
