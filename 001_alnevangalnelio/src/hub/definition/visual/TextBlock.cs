/*
 * Describes a text display field as a fluent wrapper over its PropertyCollection: each getter
 * reads a named key, and each setter writes it and returns the same instance so calls can chain.
 * The font settings are held twice, as a cached Font object and as a child collection under the
 * Font key, and onPropertiesSet rebuilds the cache from the stored collection. Datatize fills in
 * the lookup list from the bound entity attribute when none is set, and culturize passes the
 * displayed value through the supplied tokenizer.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TextBlock : PathExpressionField<TextBlock>
  {
    /// <summary>
    /// Cached wrapper for the Font child collection. Font() fills it lazily, the setter replaces
    /// it, and onPropertiesSet rebuilds it.
    /// </summary>
    private Font _font;

    public override string Type
    {
      get { return Names.TextBlock; }
    }

    [Bindable(true)]
    public int? WidthInCharacters()
    {
      // Null when the key has not been set; no fallback width is applied.
      return Properties.IntOrDefault(Names.WidthInCharacters);
    }

    public TextBlock WidthInCharacters(int widthInCharacters)
    {
      Properties.Int(Names.WidthInCharacters, widthInCharacters);
      return this;
    }

    [Bindable(true)]
    [LookupListEditor]
    public string LookupListName()
    {
      return Properties.String(Names.LookupListName);
    }

    public TextBlock LookupListName(string lookupListName)
    {
      Properties.String(Names.LookupListName, lookupListName);
      return this;
    }
    
    [Bindable(true)]
    public CurrencyType CurrencyType()
    {
      // An unset key reads as Document, so callers cannot tell Document from a value that was
      // never set.
      return Properties.EnumOrDefault<CurrencyType>(Names.CurrencyType, alnevan.galnelio.hub.definition.visual.CurrencyType.Document);
    }
    
    public TextBlock CurrencyType(CurrencyType selectionType)
    {
      Properties.Enum(Names.CurrencyType, selectionType);
      return this;
    }
    
    [Bindable(true)]
    public FieldType FieldType()
    {
      // An unset key reads as FieldType.Default.
      return Properties.EnumOrDefault<FieldType>(Names.FieldType, alnevan.galnelio.hub.definition.FieldType.Default);
    }

    public TextBlock FieldType(FieldType fieldType)
    {
      Properties.Enum(Names.FieldType, fieldType);
      return this;
    }

    [Bindable(true)]
    [ColorEditor]
    public string Foreground()
    {
      return Properties.String(Names.Foreground);
    }

    public TextBlock Foreground(string foreground)
    {
      Properties.String(Names.Foreground, foreground);
      return this;
    }
    
    [Bindable(true)]
    public bool? IsMultipleCurrencyOnly()
    {
      return Properties.BoolOrDefault(Names.IsMultipleCurrencyOnly);
    }

    /// <summary>
    /// This setter takes an int and stores it as a bool (non-zero is true), matching the getter,
    /// which reads the same key back as a bool.
    /// </summary>
    public TextBlock IsMultipleCurrencyOnly(int isMultipleCurrencyOnly)
    {
      Properties.Bool(Names.IsMultipleCurrencyOnly, isMultipleCurrencyOnly != 0);
      return this;
    }


    [Bindable(true)]
    [LabelEditor]
    public string Value()
    {
      return Properties.String(Names.Value);
    }

    public TextBlock Value(string value)
    {
      Properties.String(Names.Value, value);
      return this;
    }

    [Bindable(true)]
    public Font Font()
    {
      // The first read with nothing cached builds a Font on a Properties.New entry under the Font
      // key, so later reads and edits go to that same object.
      if (_font == null)
      {
        _font = new Font(Properties.New(Names.Font));
      }

      return _font;
    }

    public TextBlock Font(Font font)
    {
      _font = font;
      // The font's own collection goes under the Font key so the stored properties match the
      // cached object; a null font passes null in place of a collection.
      Properties.Properties(Names.Font, _font?.Properties);
      return this;
    }

    [Bindable(true)]
    public string Format()
    {
      return Properties.String(Names.Format);
    }

    public TextBlock Format(string format)
    {
      Properties.String(Names.Format, format);
      return this;
    }

    public TextBlock() : base(Names.TextBlock)
    {
    }

    public TextBlock(PropertyCollection properties) : base(properties)
    {
    }

    public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
    {
      base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
      // Runs after the base datatization and only fills a gap: a lookup list already on the field
      // is kept, and attributes of other data types leave it untouched.
      if (entityDefAttribute.DataType == EntityAttributeDataType.Lookup &&
          string.IsNullOrEmpty(LookupListName()))
      {
        LookupListName(entityDefAttribute.LookupListName);
      }
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // When the Font key is missing, _font keeps whatever it held before.
      var fontProp = Properties.Properties(Names.Font);
      if (fontProp != null)
      {
        _font = new Font(fontProp);
      }
    }

    protected override void culturize(Func<string, string> tokenizer)
    {
      base.culturize(tokenizer);
      // The current value goes through the tokenizer, and the result is written back under the
      // Value key.
      Value(tokenizer(Value()));
    }

    /// <summary>
    /// Property keys used with Properties; the TextBlock entry is also the type name and the name
    /// given to the base constructor.
    /// </summary>
    private static class Names
    {
      public const string TextBlock = "TextBlock";
      public const string WidthInCharacters = "WidthInCharacters";
      public const string Font = "Font";
      public const string LookupListName = "LookupListName";
      public const string CurrencyType = "CurrencyType";
      public const string IsMultipleCurrencyOnly = "IsMultipleCurrencyOnly";
      public const string FieldType = "FieldType";
      public const string Foreground = "Foreground";
      public const string Value = "Value";
      public const string Format = "Format";
    }
  }
}
