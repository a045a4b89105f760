/*
 * Reads and writes an app's publishing block: pricing, availability, release and licensing
 * settings, plus nested product info, pricing tiers, pricing options, cultures and licensing.
 * Scalar fields are handled first. Each nested part is then read only if its element is present
 * and written only if it holds data. Product info, cultures and licensing go through their own
 * loaders, while tiers and options are mapped inline here. Product info is the only nested part
 * whose loader receives this loader's Session.
 */
using alnevan.galnelio.culture;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppPublishingLoader : LoaderBase<AppPublishing>
    {
        public AppPublishingLoader() : base("AppPublishing", "AppPublishing")
        {
        }

        protected override void createFromXml(XElement appPublishingXml, AppPublishing appPublishing)
        {
            // createXml always writes both of these, so these fallbacks only apply to XML that
            // lacks the element.
            appPublishing.ProductType = appPublishingXml.GetEnum("ProductType", ProductType.Free);
            appPublishing.VisibilityType = appPublishingXml.GetEnum("VisibilityType", VisibilityType.Public);

            appPublishing.IsAvailable = appPublishingXml.GetBool("IsAvailable");
            appPublishing.AvailabilityText = appPublishingXml.GetString("AvailabilityText");
            appPublishing.SupportsStandalone = appPublishingXml.GetBool("SupportsStandalone");
            appPublishing.UnitPrice = appPublishingXml.GetDecimal("UnitPrice");
            // A missing RenewalPeriod reads as 12; writing leaves out 12 only.
            appPublishing.RenewalPeriod = appPublishingXml.GetLong("RenewalPeriod", 12);
            appPublishing.PublisherKey = appPublishingXml.GetString("PublisherKey");
            // PriceType is also always written, so NotForSale applies only when the element is
            // absent.
            appPublishing.PriceType = appPublishingXml.GetEnum("PriceType", ProductPriceType.NotForSale);

            appPublishing.DisplayOrder = appPublishingXml.GetLong("DisplayOrder");
            appPublishing.TestStatus = appPublishingXml.GetString("TestStatus");
            // ReleaseStatus and LicenseType use the same value as the read fallback and as the
            // default passed to createXml, so Alpha or Default comes back unchanged even when no
            // element was written.
            appPublishing.ReleaseStatus = appPublishingXml.GetEnum("ReleaseStatus", ReleaseStatus.Alpha);
            appPublishing.Tags = appPublishingXml.GetString("Tags");
            appPublishing.LicenseType = appPublishingXml.GetEnum("LicenseType", LicenseType.Default);

            XElement productInfoXml = appPublishingXml.Element("ProductInfo");
            if (productInfoXml != null)
            {
                // A new ProductInfoLoader is built on each call and given this loader's Session,
                // unlike the culture and licensing loaders below.
                var productInfoLoader = new ProductInfoLoader(Session);
                appPublishing.Info = productInfoLoader.CreateFromXml(productInfoXml);
            }

            XElement pricingTiersXml = appPublishingXml.Element("PricingTiers");
            if (pricingTiersXml != null)
            {
                // Tiers are appended to the existing PricingTiers collection rather than replacing
                // it, so that collection must already exist, and reading into an object that
                // already has tiers keeps the old ones.
                foreach (XElement pricingTier in pricingTiersXml.Elements("PricingTier"))
                {
                    // Each tier is a MinimumQuantity with its unit and renewal prices. No ordering
                    // or uniqueness of MinimumQuantity is checked, so tiers keep their document
                    // order.
                    long minimumQuantity = pricingTier.GetLong("MinimumQuantity");
                    decimal unitPrice = pricingTier.GetDecimal("UnitPrice");
                    decimal renewalPrice = pricingTier.GetDecimal("RenewalPrice");

                    var productPricingTier = new ProductPricingTier
                    {
                        MinimumQuantity = minimumQuantity,
                        UnitPrice = unitPrice,
                        RenewalPrice = renewalPrice
                    };

                    appPublishing.PricingTiers.Add(productPricingTier);
                }
            }

            XElement pricingOptionsXml = appPublishingXml.Element("PricingOptions");
            if (pricingOptionsXml != null)
            {
                // The headers are read even when no PricingOption follows, but createXml writes
                // them only when at least one option exists, so headers on their own do not
                // survive a round trip.
                appPublishing.PricingOptions.LabelHeader = pricingOptionsXml.GetString("LabelHeader");
                appPublishing.PricingOptions.PriceHeader = pricingOptionsXml.GetString("PriceHeader");

                foreach (XElement pricingOptionXml in pricingOptionsXml.Elements("PricingOption"))
                {
                    string label = pricingOptionXml.GetString("Label");
                    string value = pricingOptionXml.GetString("Value");
                    decimal unitPrice = pricingOptionXml.GetDecimal("UnitPrice");

                    var productPricingOption = new ProductPricingOption
                    {
                        Label = label,
                        Value = value,
                        UnitPrice = unitPrice
                    };

                    // Options are appended to the object's existing list in document order.
                    appPublishing.PricingOptions.Options.Add(productPricingOption);
                }
            }

            XElement culturesXml = appPublishingXml.Element("Cultures");
            if (culturesXml != null)
            {
                var cultureLoader = new CultureLoader();
                // Cultures, unlike tiers and options, is replaced by the list the culture loader
                // builds.
                appPublishing.Cultures = cultureLoader.CreateListFromXml(culturesXml);
            }

            XElement appLicensingXml = appPublishingXml.Element("Licensing");
            if (appLicensingXml != null)
            {
                var appLicensingLoader = new AppLicensingLoader();
                // Licensing is replaced as a whole by the result of the licensing loader.
                appPublishing.Licensing = appLicensingLoader.CreateFromXml(appLicensingXml);
            }
        }

        protected override void createXml(AppPublishing appPublishing, XElement appPublishingXml)
        {
            // ProductType, VisibilityType and PriceType are always written as text. The scalars
            // that take a third argument treat it the way RenewalPeriod treats 12.
            appPublishingXml.SetValue("ProductType", appPublishing.ProductType.ToString());

            appPublishingXml.SetValue("VisibilityType", appPublishing.VisibilityType.ToString());

            appPublishingXml.SetValue("IsAvailable", appPublishing.IsAvailable, false);
            appPublishingXml.SetValue("AvailabilityText", appPublishing.AvailabilityText);
            appPublishingXml.SetValue("SupportsStandalone", appPublishing.SupportsStandalone, false);
            appPublishingXml.SetValue("UnitPrice", appPublishing.UnitPrice, decimal.Zero);
            appPublishingXml.SetValue("PriceType", appPublishing.PriceType.ToString());
            appPublishingXml.SetValue("RenewalPeriod", appPublishing.RenewalPeriod, 12L);
            appPublishingXml.SetValue("PublisherKey", appPublishing.PublisherKey);
            appPublishingXml.SetValue("DisplayOrder", appPublishing.DisplayOrder, 0L);
            appPublishingXml.SetValue("TestStatus", appPublishing.TestStatus);
            appPublishingXml.SetValue("ReleaseStatus", appPublishing.ReleaseStatus, ReleaseStatus.Alpha);
            appPublishingXml.SetValue("Tags", appPublishing.Tags);
            appPublishingXml.SetValue("LicenseType", appPublishing.LicenseType, LicenseType.Default);

            // A null Info writes no ProductInfo element, and the reader then leaves Info
            // untouched.
            if (appPublishing.Info != null)
            {
                var productInfoLoader = new ProductInfoLoader(Session);
                appPublishingXml.Add(productInfoLoader.CreateXml(appPublishing.Info));
            }

            // An empty tier list writes no PricingTiers element at all, which matches a reader
            // that skips the block when it is missing.
            if (appPublishing.PricingTiers != null && appPublishing.PricingTiers.Any())
            {
                var pricingTiersXml = new XElement("PricingTiers");
                foreach (ProductPricingTier productPricingTier in appPublishing.PricingTiers)
                {
                    // Tiers are written in collection order, which is the order they are read back
                    // in.
                    var pricingTierXml = new XElement("PricingTier");
                    pricingTierXml.SetValue("MinimumQuantity", productPricingTier.MinimumQuantity, 0L);
                    pricingTierXml.SetValue("UnitPrice", productPricingTier.UnitPrice, decimal.Zero);
                    pricingTierXml.SetValue("RenewalPrice", productPricingTier.RenewalPrice, decimal.Zero);
                    pricingTiersXml.Add(pricingTierXml);
                }

                appPublishingXml.Add(pricingTiersXml);
            }

            if (appPublishing.PricingOptions != null && appPublishing.PricingOptions.Options.Any())
            {
                var pricingOptionsXml = new XElement("PricingOptions");
                pricingOptionsXml.SetValue("LabelHeader", appPublishing.PricingOptions.LabelHeader);
                pricingOptionsXml.SetValue("PriceHeader", appPublishing.PricingOptions.PriceHeader);

                foreach (ProductPricingOption productPricingOption in appPublishing.PricingOptions.Options)
                {
                    var pricingOptionXml = new XElement("PricingOption");
                    pricingOptionXml.SetValue("Label", productPricingOption.Label);
                    pricingOptionXml.SetValue("Value", productPricingOption.Value);
                    pricingOptionXml.SetValue("UnitPrice", productPricingOption.UnitPrice, decimal.Zero);
                    pricingOptionsXml.Add(pricingOptionXml);
                }

                appPublishingXml.Add(pricingOptionsXml);
            }

            // The check looks at the inner Cultures collection, so a non-null wrapper with no
            // entries writes nothing.
            if (appPublishing.Cultures != null && appPublishing.Cultures.Cultures.Any())
            {
                var cultureLoader = new CultureLoader();
                appPublishingXml.Add(cultureLoader.CreateListXml(appPublishing.Cultures));
            }

            if (appPublishing.Licensing != null)
            {
                var appLicensingLoader = new AppLicensingLoader();
                // The element name Licensing is passed explicitly, so the written element matches
                // the name the reader looks for.
                appPublishingXml.Add(appLicensingLoader.CreateXml(appPublishing.Licensing, "Licensing"));
            }
        }
    }
}
