namespace alnevan.galnelio.ui.loader {
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    /// <summary>
    /// Loader for BorderControlSettings. Handles loading and saving of border control settings from and to XML.
    /// </summary>
    internal class BorderControlSettingsLoader : LoaderBase<BorderControlSettings> {

        /// <summary>
        /// Constructor for BorderControlSettingsLoader. Initializes the loader with the appropriate XML names.
        /// </summary>
        public BorderControlSettingsLoader() : base(BorderControlSettingsXml.BorderSettings, BorderControlSettingsXml.BorderSettings) { }

        /// <summary>
        /// Sets the border control settings from the provided XML element.
        /// </summary>
        /// <param name="borderSettingsXml">The XML element containing border control settings.</param>
        /// <param name="borderSettings">The BorderControlSettings object to fill.</param>
        protected override void createFromXml(XElement borderSettingsXml, BorderControlSettings borderSettings) {
            // Border values are kept as raw strings. Text such as a thickness or radius is not
            // parsed or checked here, so badly formed values pass through unchanged until the
            // control uses them.
            borderSettings.Background = borderSettingsXml.GetString(BorderControlSettingsXml.Background);
            borderSettings.BorderBrush = borderSettingsXml.GetString(BorderControlSettingsXml.BorderBrush);
            borderSettings.BorderThickness = borderSettingsXml.GetString(BorderControlSettingsXml.BorderThickness);
            // Reading order does not matter here: each property is set from its own name, and no
            // property depends on another.
            borderSettings.CornerRadius = borderSettingsXml.GetString(BorderControlSettingsXml.CornerRadius);
        }

        /// <summary>
        /// Sets the border control settings to the provided XML element.
        /// </summary>
        /// <param name="borderSettings">The BorderControlSettings object to save.</param>
        /// <param name="borderSettingsXml">The XML element to fill with border control settings.</param>
        protected override void createXml(BorderControlSettings borderSettings, XElement borderSettingsXml) {
            // Writing order follows Background, BorderBrush, BorderThickness, CornerRadius. Any
            // order that callers see in the output comes from these calls, not from the order of
            // the constants.
            borderSettingsXml.SetValue(BorderControlSettingsXml.Background, borderSettings.Background);
            borderSettingsXml.SetValue(BorderControlSettingsXml.BorderBrush, borderSettings.BorderBrush);
            borderSettingsXml.SetValue(BorderControlSettingsXml.BorderThickness, borderSettings.BorderThickness);
            borderSettingsXml.SetValue(BorderControlSettingsXml.CornerRadius, borderSettings.CornerRadius);
        }

    }

    /// <summary>
    /// BorderSettings is the element name given to the loader base for both reading and writing.
    /// The other four constants are child names, and stored XML depends on all of them, so renaming
    /// any of them breaks existing files.
    /// </summary>
    public class BorderControlSettingsXml {
        public const string BorderSettings = "BorderSettings";
        public const string BorderThickness = "BorderThickness";
        public const string BorderBrush = "BorderBrush";
        public const string Background = "Background";
        public const string CornerRadius = "CornerRadius";
    }
}
