/*
 * Describes one product video by title, description, URL and type, all strings, of which only
 * title and description carry the LabelEditor attribute. The copy constructor assigns all four,
 * and because strings are immutable the copy and source can hold the same values without affecting
 * each other.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductVideo
	{
		#region members
		private string _title;
		private string _description;
		private string _url;
		private string _type;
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

		[Bindable(true)]
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		[Bindable(true)]
		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}
		#endregion

		#region constructors
		public ProductVideo()
		{
		}

		public ProductVideo(ProductVideo productVideo)
		{
			this.Title = productVideo.Title;
			this.Description = productVideo.Description;
			this.Url = productVideo.Url;
			this.Type = productVideo.Type;
		}
		#endregion
	}
}
