/*
 * XML names for settings: a name, a reference, one element name per value type (text, text values,
 * integer, number and boolean), and a Value.
 */
namespace alnevan.galnelio.setting.loader
{
    public static class SettingXml
    {
        public const string Setting = "Settings";
        public const string Settings = "Settings";
        public const string Name = "Name";
        public const string Ref = "Ref";
        public const string TextSetting = "TextSetting";
        public const string TextValuesSetting = "TextValuesSetting";
        public const string IntegerSetting = "IntegerSetting";
        public const string NumberSetting = "NumberSetting";
        public const string BooleanSetting = "BooleanSetting";
        public const string Value = "Value";
    }
}
