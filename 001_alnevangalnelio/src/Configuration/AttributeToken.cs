/*
 * A label and value pair stored as string properties in a collection named Token, with fluent
 * setters that return this for chaining. The copy constructor works on a Clone of the source's
 * Properties rather than on the same collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
  public class AttributeToken : Propertied
  {
    #region Quick access properties
    public string Label()
    {
      return Properties.String(Names.Label);
    }

    public AttributeToken Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public string Value()
    {
      return Properties.String(Names.Value);
    }

    public AttributeToken Value(string value)
    {
      Properties.String(Names.Value, value);

      return this;
    }
    #endregion

    #region construction
    public AttributeToken()
      : base(Names.Token)
    {
    }

    public AttributeToken(PropertyCollection properties)
      : base(properties)
    {
    }

    public AttributeToken(AttributeToken token)
      : this(token.Properties.Clone())
    {

    }
    #endregion

    #region Member classes

    private static class Names
    {
      public const string Token = "Token";

      public const string Label = "Label";
      public const string Value = "Value";
    }
    #endregion
  }
}
