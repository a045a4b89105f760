/*
 * Holds one pricing tier: a minimum quantity as a long and unit and renewal prices as decimals,
 * all plain values with no range checks. The copy constructor copies the three values, and since
 * all are value types the copy shares nothing with the source.
 */
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductPricingTier
	{
		#region members
		private long _minimumQuantity;
		private decimal _unitPrice;
		private decimal _renewalPrice;
		#endregion

		#region properties
		[Bindable(true)]
		public long MinimumQuantity
		{
			get { return _minimumQuantity; }
			set { _minimumQuantity = value; }
		}

		[Bindable(true)]
		public decimal UnitPrice
		{
			get { return _unitPrice; }
			set { _unitPrice = value; }
		}

		[Bindable(true)]
		public decimal RenewalPrice
		{
			get { return _renewalPrice; }
			set { _renewalPrice = value; }
		}
		#endregion

		#region constructors
		public ProductPricingTier()
		{

		}
		
		public ProductPricingTier(ProductPricingTier productPricingTier)
		{
			this.MinimumQuantity = productPricingTier.MinimumQuantity;
			this.UnitPrice = productPricingTier.UnitPrice;
			this.RenewalPrice = productPricingTier.RenewalPrice;
		}
		#endregion
	}
}
