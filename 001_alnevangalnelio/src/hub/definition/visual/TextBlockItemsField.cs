/*
 * Defines the items-field form of a text block, keeping only a lookup list name and a
 * multiple-currency flag in its property collection. Setters write their key and return the
 * instance for chaining. Datatize copies the lookup list name from a lookup-typed entity attribute
 * when the field has none.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TextBlockItemsField : ItemsField<TextBlockItemsField>
  {
    [Bindable(true)]
    [LookupListEditor]
    public string LookupListName()
    {
      // Returns the name as stored; the LookupListEditor attribute marks it for lookup list
      // editing.
      return Properties.String(Names.LookupListName);
    }

    public TextBlockItemsField LookupListName(string lookupListName)
    {
      Properties.String(Names.LookupListName, lookupListName);
      return this;
    }
    [Bindable(true)]
    public bool? IsMultipleCurrencyOnly()
    {
      return Properties.BoolOrDefault(Names.IsMultipleCurrencyOnly);
    }

    /// <summary>
    /// As in TextBlock, the int is stored as a bool (non-zero is true), matching the getter.
    /// </summary>
    public TextBlockItemsField IsMultipleCurrencyOnly(int isMultipleCurrencyOnly)
    {
      Properties.Bool(Names.IsMultipleCurrencyOnly, isMultipleCurrencyOnly != 0);
      return this;
    }

    public TextBlockItemsField() : base(Names.TextBlock)
    {
    }

    public TextBlockItemsField(PropertyCollection properties) : base(properties)
    {
    }

    public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
    {
      base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);

      // Base datatization runs first; a name that was set by hand or loaded from properties is
      // never overwritten here.
      if (entityDefAttribute.DataType == EntityAttributeDataType.Lookup &&
          string.IsNullOrEmpty(LookupListName()))
      {
        LookupListName(entityDefAttribute.LookupListName);
      }
    }

    private static class Names
    {
      /// <summary>
      /// The base constructor receives the same "TextBlock" name that TextBlock itself uses.
      /// </summary>
      public const string TextBlock = "TextBlock";
      public const string LookupListName = "LookupListName";
      public const string IsMultipleCurrencyOnly = "IsMultipleCurrencyOnly";
    }
  }
}
