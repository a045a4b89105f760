/*
 * Converts ActionFlyoutControlSettings to and from XML through LoaderBase. Both element names
 * default to ActionFlyoutSettings unless a caller supplies its own. Reading and writing cover the
 * same five settings, but their defaults differ per field.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.preferences.loader
{
    public class ActionFlyoutControlSettingsLoader : LoaderBase<ActionFlyoutControlSettings>
    {
        /// <summary>
        /// The same name serves as both the singular and the plural XML element.
        /// </summary>
        public ActionFlyoutControlSettingsLoader()
            : base("ActionFlyoutSettings", "ActionFlyoutSettings")
        {
        }

        public ActionFlyoutControlSettingsLoader(string singularXmlName, string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {
        }

        protected override void createFromXml(XElement actionFlyoutSettingXml, ActionFlyoutControlSettings actionFlyoutSettings)
        {
            // A missing ValidateOnSubmit reads as true, matching the default createXml uses
            // when writing.
            actionFlyoutSettings.ValidateOnSubmit = actionFlyoutSettingXml.GetBool("ValidateOnSubmit", true);
            // DisplayType is stored as the enum name and parsed back with EnumHelper. A missing
            // element falls back to the name of ActionDisplayType.Default.
            actionFlyoutSettings.DisplayType = EnumHelper<ActionDisplayType>.Parse(actionFlyoutSettingXml.GetString("DisplayType", ActionDisplayType.Default.ToString()));
            actionFlyoutSettings.PersistenceEnabled = actionFlyoutSettingXml.GetBool("PersistenceEnabled");
            // A missing PersistenceScope reads as App. createXml writes the scope's name with no
            // default, and it writes PersistenceEnabled with a false default that this side does
            // not pass.
            actionFlyoutSettings.PersistenceScope = actionFlyoutSettingXml.GetEnum("PersistenceScope", PersistenceScope.App);
            actionFlyoutSettings.PersistenceName = actionFlyoutSettingXml.GetString("PersistenceName");
        }

        protected override void createXml(ActionFlyoutControlSettings actionFlyoutSettings, XElement actionFlyoutSettingXml)
        {
            actionFlyoutSettingXml.SetValue("ValidateOnSubmit", actionFlyoutSettings.ValidateOnSubmit, true);
            actionFlyoutSettingXml.SetValue("DisplayType", actionFlyoutSettings.DisplayType.ToString(), ActionDisplayType.Default.ToString());
            actionFlyoutSettingXml.SetValue("PersistenceEnabled", actionFlyoutSettings.PersistenceEnabled, false);
            actionFlyoutSettingXml.SetValue("PersistenceScope", actionFlyoutSettings.PersistenceScope.ToString());
            actionFlyoutSettingXml.SetValue("PersistenceName", actionFlyoutSettings.PersistenceName);
        }
    }
}
