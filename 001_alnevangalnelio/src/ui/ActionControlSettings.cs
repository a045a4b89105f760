namespace alnevan.galnelio.ui
{
	/// <summary>
	/// Settings for an action control, holding whether to validate on submit and how to display the
	/// action.
	/// </summary>
	public class ActionControlSettings : ControlSettings
	{
		private bool _validateOnSubmit;
		private ActionDisplayType _displayType;


		public bool ValidateOnSubmit
		{
			get { return _validateOnSubmit; }
			set { _validateOnSubmit = value; }
		}

		public ActionDisplayType DisplayType
		{
			get { return _displayType; }
			set { _displayType = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionControlSettings"/> class.
		/// </summary>
		public ActionControlSettings()
			: base()
		{
			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionControlSettings"/> class.
		/// </summary>
		/// <param name="actionControlSettings">The action control settings.</param>
		public ActionControlSettings(ActionControlSettings actionControlSettings)
			: base()
		{
			ValidateOnSubmit = actionControlSettings.ValidateOnSubmit;
			DisplayType = actionControlSettings.DisplayType;
		}
	}
}
