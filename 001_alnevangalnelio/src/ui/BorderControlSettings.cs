/*
 * Holds border appearance settings for a control: thickness, brush, background and corner radius.
 * Each is stored as plain text rather than as a typed value, so nothing here parses or checks
 * them, and a copy constructor duplicates all four.
 */
namespace alnevan.galnelio.ui
{
	public class BorderControlSettings : ControlSettings
	{
        /// <summary>
        /// Kept as raw text, so an empty or malformed value is stored exactly as given and only
        /// shows up where the value is applied.
        /// </summary>
        private string _borderThickness;
        private string _borderBrush;
        private string _background;
        private string _cornerRadius;
        
        public string BorderThickness
        {
            get { return _borderThickness; }
            set { _borderThickness = value; }
        }

        public string BorderBrush
        {
            get { return _borderBrush; }
            set { _borderBrush = value; }
        }


        public string Background
        {
            get { return _background; }
            set { _background = value; }
        }


        public string CornerRadius
        {
            get { return _cornerRadius; }
            set { _cornerRadius = value; }
        }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BorderControlSettings"/> class.
		/// </summary>
		public BorderControlSettings()
			: base()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderControlSettings"/> class.
        /// </summary>
        /// <param name="borderControlSettings">The border control settings.</param>
		public BorderControlSettings(BorderControlSettings borderControlSettings)
			: base()
		{
            // Copies all four strings from the source; any later change to either instance does
            // not affect the other.
            BorderThickness = borderControlSettings.BorderThickness;
            BorderBrush = borderControlSettings.BorderBrush;
            Background = borderControlSettings.Background;
            CornerRadius = borderControlSettings.CornerRadius;
        }
    }
}
