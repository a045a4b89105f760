/*
 * Holds two font styling flags, italic and bold, as booleans in a property collection named Font,
 * with setters that chain by returning the same instance.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class Font : Propertied
{
  /// <summary>
  /// Reads false when IsItalic has never been set.
  /// </summary>
  [Bindable(true)]
  public bool IsItalic() => Properties.BoolOrDefault(Names.IsItalic, false)!.Value;

  public Font IsItalic(bool value)
  {
    Properties.Bool(Names.IsItalic, value, false);
    return this;
  }

  /// <summary>
  /// Same rule for IsBold: an absent entry means false.
  /// </summary>
  [Bindable(true)]
  public bool IsBold() => Properties.BoolOrDefault(Names.IsBold, false)!.Value;

  public Font IsBold(bool value)
  {
    Properties.Bool(Names.IsBold, value, false);
    return this;
  }

  private static class Names
  {
    public const string Font = nameof(Font);
    public const string IsItalic = nameof(IsItalic);
    public const string IsBold = nameof(IsBold);
  }

  public Font() : base(Names.Font)
  {
  }

  public Font(PropertyCollection properties) : base(properties)
  {
  }
}
