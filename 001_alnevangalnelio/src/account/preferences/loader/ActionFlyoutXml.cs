/*
 * Names XML elements for flyout settings, repeating four names from ActionFlyoutSettingXml with
 * the same strings and adding Name plus three persistence fields.
 */
#pragma warning disable CA1707
namespace alnevan.galnelio.account.preferences.loader;

public static class ActionFlyoutXml
{
    public const string FlyoutSettings = @"FlyoutSettings";
    public const string ActionFlyoutSetting = @"ActionFlyoutSetting";
    public const string ActionFlyoutSettings = @"ActionFlyoutSettings";
    public const string AccountId = @"AccountId";
    public const string Name = @"Name";
    public const string DefaultAction = @"DefaultAction";
    public const string PersistenceEnabled = @"PersistenceEnabled";
    /// <summary>
    /// A field-name string, separate from the PersistenceScope enum type.
    /// </summary>
    public const string PersistenceScope = @"PersistenceScope";
    public const string PersistenceName = @"PersistenceName";
}
