/*
 * Holds the matching settings of an intake in a property collection named Match: a source path, a
 * target path and an OnlyCurrentUser flag.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class IntakeMatch : Propertied
{
  /// <summary>
  /// Both paths point their editor at the EntityDef member of Intake.
  /// </summary>
  [Bindable(true)]
  [PathEditor(nameof(Intake.EntityDef), typeof(Intake))]
  public string From() => Properties.String(Names.From);

  public IntakeMatch From(string from)
  {
    Properties.String(Names.From, from);
    return this;
  }

  [Bindable(true)]
  [PathEditor(nameof(Intake.EntityDef), typeof(Intake))]
  public string To() => Properties.String(Names.To);

  /// <summary>
  /// The parameter is named attribute but is stored as the To path.
  /// </summary>
  public IntakeMatch To(string attribute)
  {
    Properties.String(Names.To, attribute);
    return this;
  }

  /// <summary>
  /// OnlyCurrentUser reads false when unset.
  /// </summary>
  [Bindable(true)]
  public bool OnlyCurrentUser() => Properties.BoolOrDefault("OnlyCurrentUser", false)!.GetValueOrDefault();

  public IntakeMatch OnlyCurrentUser(bool disableEntityDefValidation)
  {
    Properties.Bool("OnlyCurrentUser", disableEntityDefValidation);
    return this;
  }

  private static class Names
  {
    public const string Match = nameof(Match);
    public const string To = nameof(To);
    public const string From = nameof(From);
  }


  public IntakeMatch() : base(Names.Match)
  {
  }

  public IntakeMatch(PropertyCollection properties) : base(properties)
  {
  }
}
