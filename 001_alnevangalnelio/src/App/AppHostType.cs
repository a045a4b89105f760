/*
 * Bindable holder for one host type name, tagged with a loader type; the copy constructor copies
 * only that name.
 */
using System.ComponentModel;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;

namespace alnevan.galnelio.app
{
	[Loader(typeof(AppHostTypeLoader))]
	[Bindable(true)]
	public class AppHostType
	{
		public AppHostType()
		{
		}

		public AppHostType(AppHostType appHostType)
		{
			this.Name = appHostType.Name;
		}

		private string _name;
		[Bindable(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
