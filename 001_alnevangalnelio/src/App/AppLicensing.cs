/*
 * Bindable holder for a string list. The copy constructor builds a separate list with the same
 * entries and turns a null source list into an empty one.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class AppLicensing
	{
		public AppLicensing()
		{
			this.Apps = new List<string>();
		}

		public AppLicensing(AppLicensing appLicensing)
		{
			this.Apps = new List<string>();

			if (appLicensing.Apps != null)
			{
				this.Apps.AddRange(appLicensing.Apps);
			}
		}

		private List<string> _apps;
		[Bindable(true)]
		public List<string> Apps
		{
			get { return _apps; }
			set { _apps = value; }
		}
	}
}
