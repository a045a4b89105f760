/*
 * A property-backed list of TextAppSettingOption entries. The base collection calls
 * createTextAppSettingOption to turn each child property group into an option. A shared empty
 * instance is exposed through Empty.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.setting;

public class TextAppSettingOptionCollection : PropertiedCollection<TextAppSettingOption>
{
    public static TextAppSettingOptionCollection Empty => _empty;
    
    #region Construction
    
    public TextAppSettingOptionCollection() : base(Names.TextAppSettingOptions, createTextAppSettingOption)
    {
        
    }
    
    public TextAppSettingOptionCollection(PropertyCollection properties) : base(properties, createTextAppSettingOption)
    {
        
    }
    
    private static TextAppSettingOption createTextAppSettingOption(PropertyCollection properties)
    {
        return new TextAppSettingOption(properties);
    }

    #endregion
    
    /// <summary>
    /// Created once and returned by every call to Empty, so all callers share it.
    /// </summary>
    private static TextAppSettingOptionCollection _empty = new TextAppSettingOptionCollection();
    
    internal static class Names
    {
        public const string TextAppSettingOptions = nameof(TextAppSettingOptions);
    }
}
