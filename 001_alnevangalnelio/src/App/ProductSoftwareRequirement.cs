/*
 * Wraps a single name string for one software requirement; the copy constructor, called for each
 * item by ProductRequirements' copy, copies that name into a new instance.
 */
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductSoftwareRequirement
	{
		#region members
		private string _name;
		#endregion

		#region constructors
		public ProductSoftwareRequirement()
		{

		}
		
		public ProductSoftwareRequirement(ProductSoftwareRequirement productSoftwareRequirement)
		{
			this.Name = productSoftwareRequirement.Name;
		}
		#endregion

		#region properties
		[Bindable(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		#endregion
	}
}
