/*
 * Describes an on/off app setting stored in a property group named "Boolean", with a name and an
 * optional default. Each setter writes to the properties and returns the same instance for
 * chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.setting;

public  class BooleanAppSetting : AppSetting<BooleanAppSetting>
{
    public string Name()
    {
        return Properties.String(Names.Name);
    }
    
    public BooleanAppSetting Name(string name)
    {
        Properties.String(Names.Name, name);
        
        return this;
    }
    
    /// <summary>
    /// Null means no default is stored.
    /// </summary>
    public bool? Default()
    {
        return Properties.BoolOrDefault(Names.Default);
    }
    
    public BooleanAppSetting Default(bool? @default)
    {
        Properties.Bool(Names.Default, @default);
        
        return this;
    }
    
    #region Construction

    public BooleanAppSetting() : base(Names.Boolean)
    {
        
    }
    
    public BooleanAppSetting(PropertyCollection properties) : base(properties)
    {
        
    }

    #endregion  
	
	public static class Names
    {
        public const string Boolean = nameof(Boolean);
        
        public const string Default = nameof(Default);        
        
        public const string Name = nameof(Name);
    }
}
