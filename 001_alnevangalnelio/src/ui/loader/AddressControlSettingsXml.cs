/*
 * Three names, the settings element, DefaultToHostCountry and Mode, each text equal to its name.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class AddressControlSettingsXml
    {
        public const string AddressControlSettings =  @"AddressControlSettings";
        public const string DefaultToHostCountry =  @"DefaultToHostCountry";
        public const string Mode =  @"Mode";
    }
}
