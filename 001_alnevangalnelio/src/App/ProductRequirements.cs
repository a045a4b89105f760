/*
 * Records what a product needs: two flags, a list of software requirements and a list of host
 * types. The parameterless constructor starts both lists empty, and the copy constructor rebuilds
 * them item by item with each item's own copy constructor, so the copy and source share no list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductRequirements
	{
		#region members
		private bool _platformLicense;
		private bool _browser;
		private List<ProductSoftwareRequirement> _softwareRequirements;
		private List<AppHostType> _appHostTypes;
		#endregion

		#region properties
		[Bindable(true)]
		public bool PlatformLicense
		{
			get { return _platformLicense; }
			set { _platformLicense = value; }
		}

		[Bindable(true)]
		public bool Browser
		{
			get { return _browser; }
			set { _browser = value; }
		}

		[Bindable(true)]
		public List<ProductSoftwareRequirement> SoftwareRequirements
		{
			get { return _softwareRequirements; }
			set { _softwareRequirements = value; }
		}

		[Bindable(true)]
		public List<AppHostType> AppHostTypes
		{
			get { return _appHostTypes; }
			set { _appHostTypes = value; }
		}
		#endregion

		#region contructors
		public ProductRequirements()
		{
			this.SoftwareRequirements = new List<ProductSoftwareRequirement>();
			this.AppHostTypes = new List<AppHostType>();
		}
		
		/// <summary>
		/// A null list on the source gives an empty list in the copy, so code reading
		/// SoftwareRequirements or AppHostTypes of a copy never meets null; ProductInfo calls this
		/// constructor when the source's Requirements is set.
		/// </summary>
		public ProductRequirements(ProductRequirements productRequirements)
		{
			this.PlatformLicense = productRequirements.PlatformLicense;
			this.Browser = productRequirements.Browser;
			this.SoftwareRequirements = new List<ProductSoftwareRequirement>();
			if (productRequirements.SoftwareRequirements != null)
			{
				foreach (ProductSoftwareRequirement requirement in productRequirements.SoftwareRequirements)
				{
					this.SoftwareRequirements.Add(new ProductSoftwareRequirement(requirement));
				}
			}
			this.AppHostTypes = new List<AppHostType>();
			if (productRequirements.AppHostTypes != null)
			{
				foreach (AppHostType hostType in productRequirements.AppHostTypes)
				{
					this.AppHostTypes.Add(new AppHostType(hostType));
				}
			}
		}
		#endregion
	}
}
