/*
 * Holds four string settings for an auto-complete box (data source, filter parameter, value
 * attribute and watermark text) and can copy them from another instance.
 */
namespace alnevan.galnelio.ui
{
	public class AutoCompleteBoxSettings : ControlSettings
	{
		private string _dataSource;
		private string _filterParameter;
		private string _valueAttribute;
		private string _watermarkText;

		public string DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}

		public string FilterParameter
		{
			get { return _filterParameter; }
			set { _filterParameter = value; }
		}

		public string ValueAttribute
		{
			get { return _valueAttribute; }
			set { _valueAttribute = value; }
		}

		public string WatermarkText
		{
			get { return _watermarkText; }
			set { _watermarkText = value; }
		}

		public AutoCompleteBoxSettings()
			: base()
		{
		}

		/// <summary>
		/// Strings are immutable, so after this copy the new settings and the source can be changed
		/// independently; a null argument throws on the first read.
		/// </summary>
		public AutoCompleteBoxSettings(AutoCompleteBoxSettings autoCompleteSettings)
			: base()
		{
			DataSource = autoCompleteSettings.DataSource;
			FilterParameter = autoCompleteSettings.FilterParameter;
			ValueAttribute = autoCompleteSettings.ValueAttribute;
			WatermarkText = autoCompleteSettings.WatermarkText;
		}
	}
}
