/*
 * Converts ActionFlyoutSetting objects to and from XML directly, without LoaderBase. Each setting
 * is an ActionFlyoutSetting element holding six named children, and a list is an
 * ActionFlyoutSettings element wrapping them. The list methods delegate each item to the
 * single-item methods, so the element names used for reading and writing must stay matched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.preferences.loader
{
    public class ActionFlyoutSettingLoader
    {
        public ActionFlyoutSetting CreateFromXml(XElement actionFlyoutSettingXml)
        {
            return new ActionFlyoutSetting
            {
                AccountDataKey = actionFlyoutSettingXml.GetString("AccountDataKey"),
                AccountId = actionFlyoutSettingXml.GetLong("AccountId"),
                AppName = actionFlyoutSettingXml.GetString("AppName"),
                ViewName = actionFlyoutSettingXml.GetString("ViewName"),
                ActionFlyoutName = actionFlyoutSettingXml.GetString("ActionFlyoutName"),
                DefaultAction = actionFlyoutSettingXml.GetString("DefaultAction")
            };
        }

        public XElement CreateXml(ActionFlyoutSetting actionFlyoutSetting)
        {
            var actionFlyoutSettingXml = new XElement("ActionFlyoutSetting");

            actionFlyoutSettingXml.SetValue("AccountDataKey", actionFlyoutSetting.AccountDataKey);
            // Unlike the control settings loader, no default values are passed to SetValue here.
            actionFlyoutSettingXml.SetValue("AccountId", actionFlyoutSetting.AccountId);
            actionFlyoutSettingXml.SetValue("AppName", actionFlyoutSetting.AppName);
            actionFlyoutSettingXml.SetValue("ViewName", actionFlyoutSetting.ViewName);
            actionFlyoutSettingXml.SetValue("ActionFlyoutName", actionFlyoutSetting.ActionFlyoutName);
            actionFlyoutSettingXml.SetValue("DefaultAction", actionFlyoutSetting.DefaultAction);

            return actionFlyoutSettingXml;
        }

        public List<ActionFlyoutSetting> CreateListFromXml(XElement actionFlyoutSettingsXml)
        {
            // Only direct ActionFlyoutSetting children are read and other elements are ignored. An
            // empty parent yields an empty list.
            return actionFlyoutSettingsXml.Elements("ActionFlyoutSetting").Select(CreateFromXml).ToList();
        }

        public XElement CreateListXml(List<ActionFlyoutSetting> actionFlyoutSettings)
        {
            var actionFlyoutSettingsXml = new XElement("ActionFlyoutSettings");

            // The list must not be null, since ForEach is called on it directly. An empty list
            // yields an empty ActionFlyoutSettings element.
            actionFlyoutSettings.ForEach(item => actionFlyoutSettingsXml.Add(CreateXml(item)));

            return actionFlyoutSettingsXml;
        }
    }
}
