/*
 * Holds one app setting and a text value inside a property collection. The setting lives in a
 * nested collection stored under "Setting", which is rebuilt from that group whenever properties
 * are set. Setting() returns the collection's first entry, or null.
 */
using alnevan.galnelio.property;
using System.Linq;
using System;
using System.Dynamic;

namespace alnevan.galnelio.app.setting;

public class AppSettingInfo : Propertied
{    
    public AppSetting Setting()
    {
        return _settings?.FirstOrDefault();
    }
    
    /// <summary>
    /// The first call creates the nested group through Properties.New; later calls clear it, so
    /// afterwards the collection holds only the setting just passed.
    /// </summary>
    public AppSettingInfo Setting(AppSetting setting)
    {
        if (_settings == null)
        {
            _settings = new AppSettingCollection(Properties.New(Names.Setting));
        }
        else
        {
            _settings.Clear();
        }
        
        _settings?.Add(setting);
        
        return this;
    }
    
    public string Value()
    {
        return Properties.String(Names.Value);
    }
    
    public AppSettingInfo Value(string value)
    {
        Properties.String(Names.Value, value);
        
        return this;
    }
    
    /// <summary>
    /// Does nothing when no setting is held.
    /// </summary>
    public void Culturize(Func<string, string> tokenizer)
    {
        Setting()?.Culturize(tokenizer);
    }
    
    #region Construction

    public AppSettingInfo() : base(Names.Info)
    {
	    
    }

    public AppSettingInfo(PropertyCollection properties) : base(properties)
    {
        
    }

    #endregion    
    
    #region Operation
    
    /// <summary>
    /// Runs when properties are assigned. When no "Setting" group is stored, the previous
    /// collection is kept rather than cleared.
    /// </summary>
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        var settings = Properties.Properties(Names.Setting);
        
        if (settings != null)
        {
            _settings = new AppSettingCollection(settings);                        
        }                
    }
    
    #endregion
    
    private AppSettingCollection _settings;
    
    private static class Names
    {
        public const string Info = nameof(Info);
        public const string Setting = nameof(Setting);
	    public const string Value = nameof(Value);
    }
}
