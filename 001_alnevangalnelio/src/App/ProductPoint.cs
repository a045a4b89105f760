/*
 * Holds one titled description for a product's list of points, with both strings marked for the
 * label editor. ProductInfo's copy constructor calls the copy constructor here for each point,
 * which copies both strings into a new instance.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductPoint
	{
		#region members
		private string _title;
		private string _description;
		#endregion

		#region properties
		[Bindable(true), LabelEditor]
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		[Bindable(true), LabelEditor]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
		#endregion

		#region constructors
		public ProductPoint()
		{

		}

		public ProductPoint(ProductPoint productPoint)
		{
			this.Title = productPoint.Title;
			this.Description = productPoint.Description;
		}
		#endregion
	}
}
