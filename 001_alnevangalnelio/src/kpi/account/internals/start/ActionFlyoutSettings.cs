/*
 * Wraps a property collection to hold one string value, read and written through a fluent pair
 * whose setter returns the same instance so calls can be chained.
 */
using alnevan.galnelio.property;
using System;


namespace alnevan.galnelio.kpi.account.internals.start
{
    public class ActionFlyoutSettings : Propertied
    {
        public String ActionFlyoutSettingsContent() { return Properties.String("ActionFlyoutSettingsContent"); }
        public ActionFlyoutSettings ActionFlyoutSettingsContent(String actionFlyoutSettingsContent) { Properties.String("ActionFlyoutSettingsContent", actionFlyoutSettingsContent); return this; }


        /// <summary>
        /// The parameterless constructor passes a fixed name to the base, while the other wraps a
        /// collection the caller supplies, which is what Create uses.
        /// </summary>
        public ActionFlyoutSettings() : base("ActionFlyoutSettings") { }
        public ActionFlyoutSettings(PropertyCollection properties) : base(properties) { }

        public static ActionFlyoutSettings Create(PropertyCollection properties)
        {
            return new ActionFlyoutSettings(properties);
        }
    }
}
