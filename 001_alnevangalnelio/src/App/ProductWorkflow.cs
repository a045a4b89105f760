/*
 * Pairs a workflow name with a label and a description, where only the label and description are
 * marked LabelEditor and the name stays a plain bound string. ProductInfo's copy constructor calls
 * the copy constructor here for each workflow, which copies all three strings.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductWorkflow
	{
		#region members
		private string _name;
		private string _label;
		private string _description;
		#endregion

		#region properties
		[Bindable(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[Bindable(true), LabelEditor]
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		[Bindable(true), LabelEditor]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
		#endregion

		#region constructors
		public ProductWorkflow()
		{
		}

		public ProductWorkflow(ProductWorkflow productWorkflow)
		{
			this.Name = productWorkflow.Name;
			this.Label = productWorkflow.Label;
			this.Description = productWorkflow.Description;
		}
		#endregion
	}
}
