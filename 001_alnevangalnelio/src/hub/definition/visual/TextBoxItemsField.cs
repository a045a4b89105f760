/*
 * Declares the items-field form of a text box, passing the name "TextBox" to the base constructor
 * and adding no properties of its own.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TextBoxItemsField : ItemsField<TextBoxItemsField>
  {
    public TextBoxItemsField() : base(Names.TextBox)
    {
    }

    public TextBoxItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string TextBox = "TextBox";
    }
  }
}
