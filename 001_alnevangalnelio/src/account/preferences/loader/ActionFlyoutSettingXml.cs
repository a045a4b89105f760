/*
 * Names the XML fields of an action flyout setting record and its plural list: the account data
 * key, account id, app and view names, flyout name and default action.
 */
#pragma warning disable CA1707
namespace alnevan.galnelio.account.preferences.loader;

public static class ActionFlyoutSettingXml
{
    public const string ActionFlyoutSetting = @"ActionFlyoutSetting";
    public const string ActionFlyoutSettings = @"ActionFlyoutSettings";
    public const string AccountDataKey = @"AccountDataKey";
    public const string AccountId = @"AccountId";
    public const string AppName = @"AppName";
    public const string ViewName = @"ViewName";
    public const string ActionFlyoutName = @"ActionFlyoutName";
    public const string DefaultAction = @"DefaultAction";
}
