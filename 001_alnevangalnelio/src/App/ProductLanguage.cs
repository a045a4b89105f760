/*
 * Pairs a culture code with a display name for one of a product's languages. Both are plain
 * strings with no checks, and the copy constructor copies the two values into a new instance.
 */
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductLanguage
	{
		#region members
		private string _cultureCode;
		private string _name;
		#endregion

		#region properties
		[Bindable(true)]
		public string CultureCode
		{
			get { return _cultureCode; }
			set { _cultureCode = value; }
		}
		
		[Bindable(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		#endregion

		#region constructors
		public ProductLanguage()
		{

		}

		public ProductLanguage(ProductLanguage productLanguage)
		{
			this.CultureCode = productLanguage.CultureCode;
			this.Name = productLanguage.Name;
		}
		#endregion
	}
}
