namespace alnevan.galnelio.ui.loader {
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    /// <summary>
    /// Loader for AddressControlSettings. Handles loading and saving of address control settings from and to XML.
    /// </summary>
    public class AddressControlSettingsLoader : LoaderBase<AddressControlSettings> {

        /// <summary>
        /// Constructor for AddressControlSettingsLoader. Initializes the loader with the appropriate XML names.
        /// </summary>
        public AddressControlSettingsLoader() : base(AddressControlSettingsXml.AddressControlSettings, AddressControlSettingsXml.AddressControlSettings) { }

        /// <summary>
        /// Sets the address control settings from the provided XML element.
        /// </summary>
        /// <param name="addressControlSettingsXml">The XML element containing address control settings.</param>
        /// <param name="addressControlSettings">The AddressControlSettings object to fill.</param>
        protected override void createFromXml(XElement addressControlSettingsXml, AddressControlSettings addressControlSettings) {
            // When DefaultToHostCountry is absent, true is loaded; keep this default equal to the
            // one passed in createXml.
            addressControlSettings.DefaultToHostCountry = addressControlSettingsXml.GetBool(AddressControlSettingsXml.DefaultToHostCountry, true);
            // Mode is read through GetEnum with Both as the fallback, unlike the action loader,
            // which parses a string. Both must match the default in createXml.
            addressControlSettings.Mode = addressControlSettingsXml.GetEnum<AddressControlMode>(AddressControlSettingsXml.Mode, AddressControlMode.Both);
        }

        /// <summary>
        /// Sets the address control settings to the provided XML element.
        /// </summary>
        /// <param name="addressControlSettings">The AddressControlSettings object to save.</param>
        /// <param name="addressControlSettingsXml">The XML element to fill with address control settings.</param>
        protected override void createXml(AddressControlSettings addressControlSettings, XElement addressControlSettingsXml) {
            addressControlSettingsXml.SetValue(AddressControlSettingsXml.DefaultToHostCountry, addressControlSettings.DefaultToHostCountry, true);
            // The enum value is passed directly together with its default Both; this default must
            // be kept equal to the fallback used in createFromXml.
            addressControlSettingsXml.SetValue(AddressControlSettingsXml.Mode, addressControlSettings.Mode, AddressControlMode.Both);
        }
    }
}
