/*
 * Control settings naming an app and a portable view, with a label and flags for showing the
 * label, read-only mode and single-template hiding. The copy constructor carries over all six
 * values.
 */
namespace alnevan.galnelio.ui
{
	public class PortableViewTemplateSelectorControlSettings : ControlSettings
	{
		/// <summary>
		/// All three flags start false and all three strings start null.
		/// </summary>
		public PortableViewTemplateSelectorControlSettings() : base()
		{}
		/// <summary>
		/// HideForSingleTemplate is copied along with the other settings.
		/// </summary>
		public PortableViewTemplateSelectorControlSettings( PortableViewTemplateSelectorControlSettings settings )
		{
			// The base constructor runs here without the source, so only the six values declared
			// in this class come from settings.
			AppName = settings.AppName;
			PortableViewName = settings.PortableViewName;
			PortableViewLabel = settings.PortableViewLabel;
			ShowLabel = settings.ShowLabel;
			ReadOnly = settings.ReadOnly;
			HideForSingleTemplate = settings.HideForSingleTemplate;
		}

		private string _appName;
		public string AppName
		{
			get
			{
				return _appName;
			}
			set
			{
				_appName = value;
			}
		}

		private string _portableViewName;
		public string PortableViewName
		{
			get
			{
				return _portableViewName;
			}
			set
			{
				_portableViewName = value;
			}
		}

		private string _portableViewLabel;
		public string PortableViewLabel
		{
			get
			{
				return _portableViewLabel;
			}
			set
			{
				_portableViewLabel = value;
			}
		}

		private bool _showLabel;
		public bool ShowLabel
		{
			get
			{
				return _showLabel;
			}
			set
			{
				_showLabel = value;
			}
		}

		private bool _readOnly;
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				_readOnly = value;
			}
		}

		private bool _hideForSingleTemplate;
		public bool HideForSingleTemplate
		{
			get { return _hideForSingleTemplate; }
			set { _hideForSingleTemplate = value; }
		}
	}
}
