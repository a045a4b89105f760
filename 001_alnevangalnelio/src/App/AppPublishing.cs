/*
 * Holds an app's publishing settings: product and visibility type, availability, pricing, renewal,
 * release and test status, license type, cultures and licensing. The default constructor sets a
 * private, unavailable app at zero price with empty nested objects and leaves Licensing null. The
 * copy constructor copies scalar settings directly and rebuilds each nested object through its own
 * copy constructor, so the copy holds new Info, tier, options, culture and licensing objects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.culture;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class AppPublishing
	{
		/// <summary>
		/// PriceType, RenewalPeriod, DisplayOrder, ReleaseStatus, LicenseType and the strings keep
		/// their type defaults; Licensing stays null until a caller or the copy constructor sets
		/// it.
		/// </summary>
		public AppPublishing()
		{
			this.ProductType = ProductType.App;
			this.VisibilityType = VisibilityType.Private;
			this.IsAvailable = false;
			this.SupportsStandalone = false;
			this.UnitPrice = decimal.Zero;
			this.Info = new ProductInfo();
			this.PricingTiers = new List<ProductPricingTier>();
			this.PricingOptions = new ProductPricingOptions();
			this.Cultures = new CultureCollection();
		}

		/// <summary>
		/// A null appPublishing throws at the first line; the scalar settings below are assigned as
		/// they are.
		/// </summary>
		public AppPublishing(AppPublishing appPublishing)
		{
			this.ProductType = appPublishing.ProductType;
			this.VisibilityType = appPublishing.VisibilityType;
			this.IsAvailable = appPublishing.IsAvailable;
			this.AvailabilityText = appPublishing.AvailabilityText;
			this.SupportsStandalone = appPublishing.SupportsStandalone;
			this.UnitPrice = appPublishing.UnitPrice;
			this.PriceType = appPublishing.PriceType;
			this.RenewalPeriod = appPublishing.RenewalPeriod;
			this.PublisherKey = appPublishing.PublisherKey;
			this.DisplayOrder = appPublishing.DisplayOrder;
			this.TestStatus = appPublishing.TestStatus;
			this.ReleaseStatus = appPublishing.ReleaseStatus;
			this.LicenseType = appPublishing.LicenseType;

			// Info is therefore never null after copying.
			if (appPublishing.Info != null)
				this.Info = new ProductInfo(appPublishing.Info);
			else
				this.Info = new ProductInfo();

			// The list is created before the null check so PricingTiers is always non-null, and
			// tiers are cloned one by one in source order.
			this.PricingTiers = new List<ProductPricingTier>();
			if (appPublishing.PricingTiers != null)
			{
				foreach (ProductPricingTier pricingTier in appPublishing.PricingTiers)
				{
					this.PricingTiers.Add(new ProductPricingTier(pricingTier));
				}
			}

			// Options and cultures are cloned when present and otherwise replaced by empty
			// instances, so neither is null afterward.
			this.PricingOptions = appPublishing.PricingOptions == null ? new ProductPricingOptions() : new ProductPricingOptions(appPublishing.PricingOptions);
			this.Cultures       = appPublishing.Cultures == null       ? new CultureCollection()     : new CultureCollection(appPublishing.Cultures);
			// A null Licensing stays null, matching the default constructor, while a non-null one
			// gets its own Apps list.
			this.Licensing      = appPublishing.Licensing == null      ? null                        : new AppLicensing(appPublishing.Licensing);
		}

		private ProductType _productType;
		[Bindable(true)]
		public ProductType ProductType
		{
			get { return _productType; }
			set { _productType = value; }
		}

		private VisibilityType _visibilityType;
		[Bindable(true)]
		public VisibilityType VisibilityType
		{
			get { return _visibilityType; }
			set { _visibilityType = value; }
		}

		private bool _isAvailable;
		[Bindable(true)]
		public bool IsAvailable
		{
			get { return _isAvailable; }
			set { _isAvailable = value; }
		}

		private string _availabilityText;
		[Bindable(true)]
		public string AvailabilityText
		{
			get { return _availabilityText; }
			set { _availabilityText = value; }
		}

		private bool _supportsStandalone;
		[Bindable(true)]
		public bool SupportsStandalone
		{
			get { return _supportsStandalone; }
			set { _supportsStandalone = value; }
		}

		private decimal _unitPrice;
		[Bindable(true)]
		public decimal UnitPrice
		{
			get { return _unitPrice; }
			set { _unitPrice = value; }
		}

		private ProductPriceType _priceType;
		[Bindable(true)]
		public ProductPriceType PriceType
		{
			get { return _priceType; }
			set { _priceType = value; }
		}

		private long _renewalPeriod;
		[Bindable(true)]
		public long RenewalPeriod
		{
			get { return _renewalPeriod; }
			set { _renewalPeriod = value; }
		}

		private string _publisherKey;
		[Bindable(true)]
		public string PublisherKey
		{
			get { return _publisherKey; }
			set { _publisherKey = value; }
		}

		private long _displayOrder;
		[Bindable(true)]
		public long DisplayOrder
		{
			get { return _displayOrder; }
			set { _displayOrder = value; }
		}

		private ProductInfo _info;
		[Bindable(true)]
		public ProductInfo Info
		{
			get { return _info; }
			set { _info = value; }
		}

		private List<ProductPricingTier> _pricingTiers;
		[Bindable(true)]
		public List<ProductPricingTier> PricingTiers
		{
			get { return _pricingTiers; }
			set { _pricingTiers = value; }
		}

		private ProductPricingOptions _pricingOptions;
		[Bindable(true)]
		public ProductPricingOptions PricingOptions
		{
			get { return _pricingOptions; }
			set { _pricingOptions = value; }
		}

		private CultureCollection _cultures;
		[Bindable(true)]
		public CultureCollection Cultures
		{
			get { return _cultures; }
			set { _cultures = value; }
		}

		private AppLicensing _licensing;
		[Bindable(true)]
		public AppLicensing Licensing
		{
			get { return _licensing; }
			set { _licensing = value; }
		}

		/// <summary>
		/// TestStatus is free text while ReleaseStatus is a typed value.
		/// </summary>
		private string _testStatus;
		[Bindable(true)]
		public string TestStatus
		{
			get { return _testStatus; }
			set { _testStatus = value; }
		}

		private ReleaseStatus _releaseStatus;
		[Bindable(true)]
		public ReleaseStatus ReleaseStatus
		{
			get { return _releaseStatus; }
			set { _releaseStatus = value; }
		}

		/// <summary>
		/// Auto-properties: LicenseType defaults to its enum's zero value and Tags to null.
		/// </summary>
		[Bindable(true)]
		public LicenseType LicenseType { get; set; }

		[Bindable(true)]
		public string Tags { get; set; }
	}
}
