/*
 * Groups pricing options under a label header and a price header. The parameterless constructor
 * starts with an empty Options list so options can be added right away.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductPricingOptions
	{
		#region properties
		[Bindable(true), LabelEditor]
		public string LabelHeader { get; set; }

		[Bindable(true), LabelEditor]
		public string PriceHeader { get; set; }

		[Bindable(true)]
		public List<ProductPricingOption> Options { get; set; }
		#endregion

		#region constructors
		public ProductPricingOptions()
		{
			this.Options = new List<ProductPricingOption>();
		}

		/// <summary>
		/// Makes a new list and copies each option through its own copy constructor, so changing an
		/// option in the copy leaves the source untouched; the two headers are assigned as they
		/// are.
		/// </summary>
		public ProductPricingOptions(ProductPricingOptions productPricingOptions)
		{
			this.LabelHeader = productPricingOptions.LabelHeader;
			this.PriceHeader = productPricingOptions.PriceHeader;
			this.Options = new List<ProductPricingOption>();
			foreach (ProductPricingOption option in productPricingOptions.Options)
			{
				this.Options.Add(new ProductPricingOption(option));
			}
		}
		#endregion
	}
}
