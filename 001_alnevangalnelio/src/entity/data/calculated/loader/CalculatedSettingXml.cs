/*
 * String constants naming the XML elements and attributes of calculated settings; every value
 * equals its identifier, so each name written into or read from XML is the identifier's text.
 */
namespace alnevan.galnelio.entity.data.calculated.loader
{
    public static class CalculatedSettingXml
    {
        public const string AttributeName = "AttributeName";
        public const string CalculatedSettings = "CalculatedSettings";
        public const string CalculatedSetting = "CalculatedSetting";
        /// <summary>
        /// Inside this class the simple name CalculationType resolves to this string, hiding the
        /// CalculationType enum, which must be qualified here.
        /// </summary>
        public const string CalculationType = "CalculationType";
        public const string CalculatedSetting_Id = "CalculatedSetting_Id";
        public const string DataSourceName = "DataSourceName";
        public const string DataSourceParameters = "DataSourceParameters";
        public const string EntityDefName = "EntityDefName";
        public const string Id = "Id";
        public const string ScriptName = "ScriptName";
        public const string Formula = "Formula";
    }
}
