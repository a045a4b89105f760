/*
 * Represents one choice of a text setting as a label and a value, held in a property group named
 * "Value". Culturize rewrites only the label through the tokenizer and leaves the value as stored.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.setting;

public class TextAppSettingOption : Propertied
{   
    public string Label()
    {
        return Properties.String(Names.Label);
    }
    
    public TextAppSettingOption Label(string label)
    {
        Properties.String(Names.Label, label);
        
        return this;
    }
    
    public string Value()
    {
        return Properties.String(Names.Value);
    }
    
    public TextAppSettingOption Value(string value)
    {
        Properties.String(Names.Value, value);
        
        return this;
    }

    /// <summary>
    /// The tokenizer receives the current label, which may be null when none was set.
    /// </summary>
    public void culturize(Func<string, string> tokenizer)
    {
        Label(tokenizer(Label()));
    }

    #region Construction

    public TextAppSettingOption() : base(Names.Value)
    {
        
    }

    public TextAppSettingOption(PropertyCollection properties) : base(properties)
    {        
    }

    #endregion	    
    
    public static class Names
    {
        public const string Value = nameof(Value);
        public const string Label = nameof(Label);
    }
}
