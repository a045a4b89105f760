/*
 * Describes a named operation on an app, with a command, label, description and reference string,
 * on top of AppResourceBase. Its properties are bindable; Label and Description carry LabelEditor,
 * and AppName carries AppNameEditor(false).
 */
using System.ComponentModel;
using alnevan.galnelio.appresource;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	[Loader(typeof(AppOperationLoader))]
	public class AppOperation : AppResourceBase
	{
		public AppOperation() : base() { }

		/// <summary>
		/// Copies the base resource first, then assigns the five own properties directly, so
		/// Command holds the same value or object as in the source.
		/// </summary>
		public AppOperation(AppOperation appOperation)
			: base(appOperation)
		{
			this.AppName = appOperation.AppName;
			this.Command = appOperation.Command;
			this.Description = appOperation.Description;
			this.Label = appOperation.Label;
			this.Ref = appOperation.Ref;
		}

		private string _appName;
		[Bindable(true)]
		[AppNameEditor(false)]
		public string AppName
		{
			get { return _appName; }
			set { _appName = value; }
		}

		private AppOperationCommand _command;
		[Bindable(true)]
		public AppOperationCommand Command
		{
			get { return _command; }
			set { _command = value; }
		}

		private string _description;
		[Bindable(true)]
		[LabelEditor]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		private string _label;
		[Bindable(true)]
		[LabelEditor]
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		private string _ref;
		[Bindable(true)]
		public string Ref
		{
			get { return _ref; }
			set { _ref = value; }
		}

	}
}
