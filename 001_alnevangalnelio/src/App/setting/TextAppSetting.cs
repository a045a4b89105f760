/*
 * Describes a text app setting with a name, a nullable Boolean default and an optional list of
 * choices. The choices are kept both in a field and as a nested "Options" group in the properties,
 * so the constructor that takes properties can rebuild them. Culturizing passes the label, and
 * each option's label, through the given tokenizer.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.setting;

public class TextAppSetting : AppSetting<TextAppSetting>
{    
    public string Name()
    {
        return Properties.String(Names.Name);
    }
    
    public TextAppSetting Name(string name)
    {
        Properties.String(Names.Name, name);
        
        return this;
    }
    
    public bool? Default()
    {
        return Properties.BoolOrDefault(Names.Default);
    }
    
    public TextAppSetting Default(bool? @default)
    {
        Properties.Bool(Names.Default, @default);
        
        return this;
    }
    
    public TextAppSettingOptionCollection Options()
    {
        return _options;
    }
    
    /// <summary>
    /// The options are copied into a group named "Options", stored under that key, so they are
    /// read back when the setting is rebuilt from its properties. Null clears both.
    /// </summary>
    public TextAppSetting Options(TextAppSettingOptionCollection options)
    {
        _options = options != null ? new TextAppSettingOptionCollection(new PropertyCollection(options.Properties, Names.Options)) : null;
        Properties.Properties(Names.Options, _options?.Properties);
        
        return this;
    }

    /// <summary>
    /// The tokenizer receives the current label and its result becomes the new label; e.g. a
    /// tokenizer mapping "Color" to "Colour" replaces the label in place. Option values are not
    /// passed through it.
    /// </summary>
    public override void culturize(Func<string, string> tokenizer)
    {
        Label(tokenizer(Label()));
        
        if (_options != null)
        {
            foreach (var option in _options)
            {
                option.culturize(tokenizer);
            }
        }
    }
    
    #region Construction
    
    public TextAppSetting() : base(Names.Text)
    {
        
    }
    
    /// <summary>
    /// Only this constructor reads the "Options" group. The parameterless one leaves _options null
    /// until Options(...) is called.
    /// </summary>
    public TextAppSetting(PropertyCollection properties) : base(properties)
    {
        var options = Properties.Properties(Names.Options);

        if (options != null)
        {
            _options = new TextAppSettingOptionCollection(options);
        }
    }

    #endregion   
    
    private TextAppSettingOptionCollection _options;
    
	public static class Names
    {
        public const string Text = nameof(Text);
        
        public const string Default = nameof(Default);        
        
        public const string Name = nameof(Name);

        public const string Options = nameof(Options);
    }
}
