/*
 * Groups app references under a label with a scope, display mode, configurability flag and sub-app
 * display setting, on top of AppResourceBase. Both constructors leave Apps non-null, and the copy
 * constructor copies each AppRef through AppRef's own copy constructor.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;

namespace alnevan.galnelio.app
{
	[Loader(typeof(AppGroupLoader))]
	public class AppGroup : AppResourceBase
	{
		public AppGroup()
		{
			this.Apps = new AppResourceCollection<AppRef>();
		}

		/// <summary>
		/// Runs the base copy first, then copies the scalar settings; a source whose Apps is null
		/// gives an empty collection rather than null.
		/// </summary>
		public AppGroup(AppGroup appGroup)
			: base(appGroup)
		{
			this.Label = appGroup.Label;
			this.AppScope = appGroup.AppScope;
			this.DisplayMode = appGroup.DisplayMode;
			this.IsConfigurable = appGroup.IsConfigurable;
			
			if (appGroup.Apps != null)
			{
				// The new collection is built from the source collection and then receives a fresh
				// AppRef copy of each source entry.
				this.Apps = new AppResourceCollection<AppRef>(appGroup.Apps);
				foreach (AppRef appRef in appGroup.Apps)
				{
					this.Apps.Add(new AppRef(appRef));
				}
			}
			else
			{
				this.Apps = new AppResourceCollection<AppRef>();
			}
		}

		private AppResourceCollection<AppRef> _apps;
		public AppResourceCollection<AppRef> Apps
		{
			get { return _apps; }
			set { _apps = value; }
		}

		private AppScope _appScope;
		public AppScope AppScope
		{
			get { return _appScope; }
			set { _appScope = value; }
		}

		private AppGroupDisplayMode _displayMode;
		public AppGroupDisplayMode DisplayMode
		{
			get { return _displayMode; }
			set { _displayMode = value; }
		}

		private string _label;
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		private BooleanType _isConfigurable;
		public BooleanType IsConfigurable
		{
			get { return _isConfigurable; }
			set { _isConfigurable = value; }
		}

		private SubAppDisplay _subAppDisplay;
		public SubAppDisplay SubAppDisplay
		{
			get { return _subAppDisplay; }
			set { _subAppDisplay = value; }
		}
	}
}
