/*
 * Names for auto-complete box settings: data source, filter parameter, value attribute, watermark
 * text and the settings element; DataSource matches ControlXml.DataSource.
 */
namespace alnevan.galnelio.ui.loader
{
public static class AutoCompleteBoxSettingsXml
    {
        public const string DataSource = @"DataSource";
        public const string FilterParameter = @"FilterParameter";
        public const string ValueAttribute = @"ValueAttribute";
        public const string AutoCompleteBoxSettings = @"AutoCompleteBoxSettings";
        public const string WatermarkText = @"WatermarkText";
    }
}
