/*
 * Defines a text input field whose line count, maximum length and e-mail flag live as keys in its
 * property collection, with fluent setters that return the instance.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.ComponentModel;
using System.Drawing.Text;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TextBox : Field<TextBox>
  {
    public override string Type
    {
      get { return Names.TextBox; }
    }

    [Bindable(true)]
    public int Lines()
    {
      // An unset key reads as a single line.
      return Properties.IntOrDefault(Names.Lines) ?? 1;
    }

    public TextBox Lines(int lines)
    {
      Properties.Int(Names.Lines, lines);
      return this;
    }
    
    [Bindable(true)]
    public int MaxLength()
    {
      // An unset key reads as 0.
      return Properties.IntOrDefault(Names.MaxLength) ?? 0;
    }

    public TextBox MaxLength(int maxLength)
    {
      Properties.Int(Names.MaxLength, maxLength);
      return this;
    }
    
    public bool? IsEmailAddress()
    {
      // Stays nullable, so a caller can tell an unset flag from false; the key is written as a
      // literal rather than through Names.
      return Properties.BoolOrDefault("IsEmailAddress");
    }

    public TextBox IsEmailAddress(bool? isEmailAddress)
    {
      Properties.Bool("IsEmailAddress", isEmailAddress);
      return this;
    }

    public TextBox() : base(Names.TextBox)
    {
    }

    public TextBox(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string TextBox = "TextBox";
      public const string Lines = "Lines";
      public const string MaxLength = "MaxLength";
    }
  }
}
