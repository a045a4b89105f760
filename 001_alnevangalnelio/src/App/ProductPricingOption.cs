/*
 * Describes one pricing choice as a label, a value string and a decimal unit price, where decimal
 * keeps prices in exact base-ten form. The copy constructor copies all three into a new instance.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductPricingOption
	{
		#region properties
		[Bindable(true), LabelEditor]
		public string Label { get; set; }

		[Bindable(true)]
		public string Value { get; set; }

		[Bindable(true)]
		public decimal UnitPrice { get; set; }
		#endregion

		#region constructors
		public ProductPricingOption()
		{
		}

		public ProductPricingOption(ProductPricingOption productPricingOption)
		{
			this.Label = productPricingOption.Label;
			this.Value = productPricingOption.Value;
			this.UnitPrice = productPricingOption.UnitPrice;
		}
		#endregion
	}
}
