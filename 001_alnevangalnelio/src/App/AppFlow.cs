/*
 * Describes a flow from a source app to a target app, with an event, a target resource, a label
 * and a platform script held as strings, plus an EntityKey. Every property except Key is marked
 * bindable, and the class is tagged with a loader type. The copy constructor copies every string
 * and lets the caller choose between cloning the key and issuing a fresh one.
 */
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	[Loader(typeof(AppFlowLoader))]
	public class AppFlow
	{
		public AppFlow()
		{
			this.Key = new EntityKey();
		}

		/// <summary>
		/// Copies the string properties straight across; a null appFlow throws before any property
		/// is set.
		/// </summary>
		public AppFlow(AppFlow appFlow, bool copyKeys)
		{
			this.Name = appFlow.Name;
			this.Label = appFlow.Label;
			this.Event = appFlow.Event;
			this.SourceApp = appFlow.SourceApp;
			this.TargetApp = appFlow.TargetApp;
			this.TargetResource = appFlow.TargetResource;
			this.PlatformScript = appFlow.PlatformScript;

			// True keeps the source identity through EntityKey's copy constructor; false gives the
			// copy its own new key, as the default constructor does.
			if (copyKeys == true)
				this.Key = new EntityKey(appFlow.Key);
			else
				this.Key = new EntityKey();
		}

		private string _name;
		[Bindable(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _label;
		[Bindable(true)]
		[LabelEditor]
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		private string _event;
		[Bindable(true)]
		public string Event
		{
			get { return _event; }
			set { _event = value; }
		}

		private string _sourceApp;
		[Bindable(true)]
		[AppNameEditor(false)]
		public string SourceApp
		{
			get { return _sourceApp; }
			set { _sourceApp = value; }
		}

		private string _targetApp;
		[Bindable(true)]
		[AppNameEditor(false)]
		public string TargetApp
		{
			get { return _targetApp; }
			set { _targetApp = value; }
		}

		private string _targetResource;
		[Bindable(true)]
		public string TargetResource
		{
			get { return _targetResource; }
			set { _targetResource = value; }
		}

		private string _platformScript;
		[Bindable(true)]
		public string PlatformScript
		{
			get { return _platformScript; }
			set { _platformScript = value; }
		}

		private EntityKey _key;
		[Bindable(false)]
		public EntityKey Key
		{
			get { return _key; }
			set { _key = value; }
		}
	}
}
