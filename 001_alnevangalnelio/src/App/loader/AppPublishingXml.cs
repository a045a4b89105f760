/*
 * Publishing, pricing and licensing name strings held as constants, and every value except
 * StoreVisibilityType matches its field name. Singular and plural pairs such as PricingTier and
 * PricingTiers, or PricingOption and PricingOptions, give separate strings for an item and for its
 * collection.
 */
namespace alnevan.galnelio.app.loader
{
	public static class AppPublishingXml
	{
		public const string Cultures = "Cultures";
		public const string ProductType = "ProductType";
		/// <summary>
		/// The text is VisibilityType without the Store prefix of the field name, so anything
		/// compared against this constant must use that shorter text.
		/// </summary>
		public const string StoreVisibilityType = "VisibilityType";
		public const string IsAvailable = "IsAvailable";
		public const string AvailabilityText = "AvailabilityText";
		public const string SupportsStandalone = "SupportsStandalone";
		public const string UnitPrice = "UnitPrice";
		public const string RenewalPrice = "RenewalPrice";
		public const string PriceType = "PriceType";
		public const string RenewalPeriod = "RenewalPeriod";
		public const string PublisherKey = "PublisherKey";
		public const string DisplayOrder = "DisplayOrder";
		public const string MinimumQuantity = "MinimumQuantity";
		public const string PricingTier = "PricingTier";
		public const string PricingTiers = "PricingTiers";
		public const string PricingOption = "PricingOption";
		public const string PricingOptions = "PricingOptions";
		public const string TestStatus = "TestStatus";
		public const string ReleaseStatus = "ReleaseStatus";
		public const string Tags = "Tags";
		public const string LabelHeader = "LabelHeader";
		public const string Label = "Label";
		public const string PriceHeader = "PriceHeader";
		public const string Value = "Value";
		public const string Licensing = "Licensing";
		public const string LicenseType = "LicenseType";

	}
}
