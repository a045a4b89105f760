namespace alnevan.galnelio.ui.loader {
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    /// <summary>
    /// Loader for AutoCompleteBoxSettings. Handles loading and saving of auto complete box settings from and to XML.
    /// </summary>
    public class AutoCompleteBoxSettingsLoader : LoaderBase<AutoCompleteBoxSettings> {

        /// <summary>
        /// Constructor for AutoCompleteBoxSettingsLoader. Initializes the loader with the appropriate XML names.
        /// </summary>
        public AutoCompleteBoxSettingsLoader() : base(AutoCompleteBoxSettingsXml.AutoCompleteBoxSettings, AutoCompleteBoxSettingsXml.AutoCompleteBoxSettings) { }

        /// <summary>
        /// Sets the auto complete box settings from the provided XML element.
        /// </summary>
        /// <param name="autoCompleteBoxSettingsXml">The XML element containing auto complete box settings.</param>
        /// <param name="autoComplete">The AutoCompleteBoxSettings object to fill.</param>
        protected override void createFromXml(XElement autoCompleteBoxSettingsXml, AutoCompleteBoxSettings autoComplete) {
            // These four values are read with no default argument, so what a missing element
            // yields depends entirely on GetString's own behaviour for that case.
            autoComplete.DataSource = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.DataSource);
            autoComplete.FilterParameter = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.FilterParameter);
            // ValueAttribute names the setting, but it is read like the other values here through
            // GetString on this element's XML name.
            autoComplete.ValueAttribute = autoCompleteBoxSettingsXml.GetString((AutoCompleteBoxSettingsXml.ValueAttribute));
            autoComplete.WatermarkText = autoCompleteBoxSettingsXml.GetString(AutoCompleteBoxSettingsXml.WatermarkText);
        }

        /// <summary>
        /// Sets the auto complete box settings to the provided XML element.
        /// </summary>
        /// <param name="autoComplete">The AutoCompleteBoxSettings object to save.</param>
        /// <param name="autoCompleteBoxSettingsXml">The XML element to fill with auto complete box settings.</param>
        protected override void createXml(AutoCompleteBoxSettings autoComplete, XElement autoCompleteBoxSettingsXml) {
            // No default is passed here, unlike the action and address loaders, so every property
            // is written through the two-argument SetValue overload, whatever it does with null or
            // empty text.
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.DataSource, autoComplete.DataSource);
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.FilterParameter, autoComplete.FilterParameter);
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.ValueAttribute, autoComplete.ValueAttribute);
            autoCompleteBoxSettingsXml.SetValue(AutoCompleteBoxSettingsXml.WatermarkText, autoComplete.WatermarkText);
        }

    }
}
