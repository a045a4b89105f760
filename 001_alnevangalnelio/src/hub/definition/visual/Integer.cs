/*
 * Integer field definition with minimum, maximum and maximum-length limits stored in its property
 * collection, where each getter substitutes a default when the key is absent.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class Integer : Field<Integer>
{
  public override string Type => Names.Integer;

  /// <summary>
  /// Unset bounds read as -999999999 for MinValue and 999999999 for MaxValue.
  /// </summary>
  [Bindable(true)]
  public int MinValue() => Properties.IntOrDefault(Names.MinValue, -999999999)!.Value;

  public Integer MinValue(int minValue)
  {
    Properties.Int(Names.MinValue, minValue);
    return this;
  }
  [Bindable(true)]
  public int MaxValue() => Properties.IntOrDefault(Names.MaxValue, 999999999)!.Value;

  public Integer MaxValue(int maxValue)
  {
    Properties.Int(Names.MaxValue, maxValue);
    return this;
  }

  /// <summary>
  /// MaxLength reads 0 when nothing is stored.
  /// </summary>
  [Bindable(true)]
  public int MaxLength() => Properties.IntOrDefault(Names.MaxLength, 0)!.Value;

  public Integer MaxLength(int maxLength)
  {
    Properties.Int(Names.MaxLength, maxLength);
    return this;
  }

  private static class Names
  {
    public const string Integer = nameof(Integer);
    public const string MinValue = nameof(MinValue);
    public const string MaxValue = nameof(MaxValue);
    public const string MaxLength = nameof(MaxLength);
  }

  /// <summary>
  /// Fresh instances are named Integer, while the other constructor wraps loaded properties.
  /// </summary>
  public Integer() : base(Names.Integer)
  {
  }

  public Integer(PropertyCollection properties) : base(properties)
  {
  }
}
