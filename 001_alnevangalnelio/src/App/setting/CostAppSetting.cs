/*
 * Describes a cost app setting in a property group named "Cost", with a name and a nullable
 * Boolean default. It derives from the non-generic AppSetting, and its setters return
 * CostAppSetting for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.setting;

public class CostAppSetting : AppSetting
{    
    public string Name()
    {
        return Properties.String(Names.Name);
    }
    
    public CostAppSetting Name(string name)
    {
        Properties.String(Names.Name, name);
        
        return this;
    }
    
    /// <summary>
    /// Reads the default as a nullable bool; null when none is stored.
    /// </summary>
    public bool? Default()
    {
        return Properties.BoolOrDefault(Names.Default);
    }
    
    public CostAppSetting Default(bool? @default)
    {
        Properties.Bool(Names.Default, @default);
        
        return this;
    }

    #region Construction

    public CostAppSetting() : base(Names.Cost)
    {
        
    }
    
    public CostAppSetting(PropertyCollection properties) : base(properties)
    {
        
    }

    #endregion  
	
	public static class Names
    {
        public const string Cost = nameof(Cost);
        
        public const string Default = nameof(Default);        
        
        public const string Name = nameof(Name);
    }
}
