namespace alnevan.galnelio.ui.loader {
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    /// <summary>
    /// Loader for ActionControlSettings. Handles loading and saving of action control settings from and to XML.
    /// </summary>
    public class ActionControlSettingsLoader : LoaderBase<ActionControlSettings> {
        
        /// <summary>
        /// Constructor for ActionControlSettingsLoader. Initializes the loader with the appropriate XML names.
        /// </summary>
        public ActionControlSettingsLoader() : base(ActionControlSettingsXml.ActionSettings, ActionControlSettingsXml.ActionSettings) { }

        /// <summary>
        /// Sets the action control settings from the provided XML element.
        /// </summary>
        /// <param name="actionSettingsXml">The XML element containing action control settings.</param>
        /// <param name="actionSettings">The ActionControlSettings object to fill.</param>
        protected override void createFromXml(XElement actionSettingsXml, ActionControlSettings actionSettings) {
            // A missing ValidateOnSubmit value loads as true, the same default that createXml
            // passes when saving, so both sides of the round trip agree on it.
            actionSettings.ValidateOnSubmit = actionSettingsXml.GetBool(ActionControlSettingsXml.ValidateOnSubmit, true);
            // DisplayType is stored as the enum name, and a missing value falls back to the name
            // of ActionDisplayType.Default before it is parsed. Renaming an enum member therefore
            // changes the stored text that older XML must match.
            actionSettings.DisplayType = EnumHelper<ActionDisplayType>.Parse(actionSettingsXml.GetString(ActionControlSettingsXml.DisplayType, ActionDisplayType.Default.ToString()));
        }

        /// <summary>
        /// Sets the action control settings to the provided XML element.
        /// </summary>
        /// <param name="actionSettings">The ActionControlSettings object to save.</param>
        /// <param name="actionSettingsXml">The XML element to fill with action control settings.</param>
        protected override void createXml(ActionControlSettings actionSettings, XElement actionSettingsXml) {
            // The third argument is the same default used when loading, so loading and saving stay
            // consistent; changing it on one side only would alter what a missing value means.
            actionSettingsXml.SetValue(ActionControlSettingsXml.ValidateOnSubmit, actionSettings.ValidateOnSubmit, true);
            actionSettingsXml.SetValue(ActionControlSettingsXml.DisplayType, actionSettings.DisplayType.ToString(), ActionDisplayType.Default.ToString());
        }
    }

    /// <summary>
    /// XML names for action control settings.
    /// </summary>
    public class ActionControlSettingsXml {
        /// <summary>
        /// The loader passes this name twice to its base constructor, so renaming it changes the
        /// element that is both read and written.
        /// </summary>
        public const string ActionSettings = "ActionSettings";
        public const string ValidateOnSubmit = "ValidateOnSubmit";
        public const string DisplayType = "DisplayType";
    }
}
