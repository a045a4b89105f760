/*
 * Holds the settings of an address control: whether it defaults to the host country and which
 * address mode it uses, plus a copy constructor that carries both values across.
 */
namespace alnevan.galnelio.ui
{
	public class AddressControlSettings : ControlSettings
	{
		private bool _defaultToHostCountry;
		private AddressControlMode _mode;

		public bool DefaultToHostCountry
		{
			get { return _defaultToHostCountry; }
			set { _defaultToHostCountry = value; }
		}

		public AddressControlMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AddressControlSettings"/> class.
		/// </summary>
		public AddressControlSettings()
			: base()
		{
		}

		/// <summary>
		/// Copies only the two values declared here; the base part is built with its parameterless
		/// constructor, and a null argument throws on the first read.
		/// </summary>
		public AddressControlSettings(AddressControlSettings addressControlSettings)
			: base()
		{
			DefaultToHostCountry = addressControlSettings.DefaultToHostCountry;
			Mode = addressControlSettings.Mode;
		}
	}
}
