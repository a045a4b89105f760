/*
 * Converts app statistics to and from XML. AppStatisticLoader handles the outer element and its
 * AppStatisticAttributes list, and passes each attribute element to AppStatisticAttributeLoader.
 * Neither class derives from a loader base, so the element names are fixed in code here.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppStatisticAttributeLoader
    {
        public  AppStatisticAttribute CreateFromXml(XElement appStatAttributeXml)
        {
            // Type is read as text and parsed by EnumHelper, and CreateXml writes it back through
            // EnumHelper's ToString, so both directions use the same text form.
            return new AppStatisticAttribute
            {
                Value = appStatAttributeXml.GetString("Value"),
                ValueDescription = appStatAttributeXml.GetString("ValueDescription"),
                ValueLabel = appStatAttributeXml.GetString("ValueLabel"),
                Type = EnumHelper<AppStatisticAttributeType>.Parse(appStatAttributeXml.GetString("Type"))
            };
        }

        public XElement CreateXml(AppStatisticAttribute appStatAttribute)
        {
            var appStatAttributeXml = new XElement("AppStatisticAttribute");
            appStatAttributeXml.SetValue("Value", appStatAttribute.Value);
            appStatAttributeXml.SetValue("ValueDescription", appStatAttribute.ValueDescription);
            appStatAttributeXml.SetValue("ValueLabel", appStatAttribute.ValueLabel);
            appStatAttributeXml.SetValue("Type", EnumHelper<AppStatisticAttributeType>.ToString(appStatAttribute.Type));
            return appStatAttributeXml;
        }
    }

    public class AppStatisticLoader
    {
        public AppStatistic CreateFromXml(XElement appStatXml)
        {
            // A new AppStatistic is filled in. When the AppStatisticAttributes element is missing,
            // the result keeps whatever Attributes the new object starts with.
            var appStatistic = new AppStatistic();
            var appStatAttributesXml = appStatXml.Element("AppStatisticAttributes");
            if (appStatAttributesXml != null)
            {
                AppStatisticAttributeLoader appStatAttributeLoader = new AppStatisticAttributeLoader();
                foreach (var appStatAttributeXml in appStatAttributesXml.Elements("AppStatisticAttribute"))
                {
                    appStatistic.Attributes.Add(appStatAttributeLoader.CreateFromXml(appStatAttributeXml));
                }
            }
            return appStatistic;
        }

        public XElement CreateXml(AppStatistic appStat)
        {
            // The outer element is always named Statistic, whatever element name the statistic was
            // read from.
            var appStatXml = new XElement("Statistic");

            AppStatisticAttributeLoader appStatAttributeLoader = new AppStatisticAttributeLoader();
            // The AppStatisticAttributes element is written even when there are no attributes, so
            // an empty statistic still produces an empty list element.
            var appStatAttributesXml = new XElement("AppStatisticAttributes");
            foreach (AppStatisticAttribute appStatAttribute in appStat.Attributes)
            {
                appStatAttributesXml.Add(appStatAttributeLoader.CreateXml(appStatAttribute));
            }

            appStatXml.Add(appStatAttributesXml);

            return appStatXml;
        }
    }
}
