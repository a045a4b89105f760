/*
 * Holds a select validation for an intake: one condition, a message, and the names of the
 * attributes for selected and previously selected items. The condition is cached in a collection
 * that onPropertiesSet rebuilds from stored properties and the setter replaces. Attribute names
 * fall back to fixed defaults when unset, and Culturize runs the message through a tokenizer.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class IntakeSelectValidation : Propertied
{
  /// <summary>
  /// Fallback attribute names used when no name, or an empty one, is stored.
  /// </summary>
  private const string _defaultSelectedItemsAttributeName = "SelectedItems";
  private const string _defaultPreviousSelectedItemsAttributeName = "PreviousSelectedItems";
  private ConditionCollection? _condition;

  [Bindable(true)]
  public Condition? Condition() => _condition?.FirstOrDefault();

  /// <summary>
  /// Clears any existing entry, creates the collection under Condition on first use, then adds the
  /// new condition, so only the latest one is held.
  /// </summary>
  public IntakeSelectValidation Condition(Condition condition)
  {
    _condition?.Clear();
    if (_condition == null)
    {
      _condition = new ConditionCollection(Properties.New(nameof(Condition)));
    }
    _condition.Add(condition);
    return this;
  }

  [Bindable(true)]
  public string Message() => Properties.String(nameof(Message));

  public IntakeSelectValidation Message(string message)
  {
    Properties.String(nameof(Message), message);
    return this;
  }

  [Bindable(true)]
  public string SelectedItemsAttributeName()
  {
    string name = Properties.String(nameof(SelectedItemsAttributeName));

    // For example, an absent or empty stored value returns SelectedItems, while a stored value of
    // Picked returns Picked.
    if (System.String.IsNullOrEmpty(name))
    {
      return _defaultSelectedItemsAttributeName;
    }

    return name;
  }

  public IntakeSelectValidation SelectedItemsAttributeName(string selectedItemsAttributeName)
  {
    Properties.String(nameof(SelectedItemsAttributeName), selectedItemsAttributeName);
    return this;
  }

  [Bindable(true)]
  public string PreviousSelectedItemsAttributeName()
  {
    string name = Properties.String(nameof(PreviousSelectedItemsAttributeName));

    // Same fallback rule, giving PreviousSelectedItems.
    if(System.String.IsNullOrEmpty(name))
    {
      return _defaultPreviousSelectedItemsAttributeName;
    }

    return name;
  }

  public IntakeSelectValidation PreviousSelectedItemsAttributeName(string previousSelectedItemsAttributeName)
  {
    Properties.String(nameof(PreviousSelectedItemsAttributeName), previousSelectedItemsAttributeName);
    return this;
  }

  public IntakeSelectValidation() : base("IntakeSelectValidation")
  {
  }

  public IntakeSelectValidation(PropertyCollection properties) : base(properties)
  {
  }

  public void Culturize(Func<string, string> tokenizer)
  {
    this.Message(tokenizer(this.Message()));
  }

  /// <summary>
  /// Rebuilds the condition cache only when Condition properties are stored, and otherwise the
  /// cache stays null until the setter runs.
  /// </summary>
  protected override void onPropertiesSet()
  {
    base.onPropertiesSet();
    var selectValidationProperties = Properties.Properties(nameof(Condition));
    if (selectValidationProperties != null)
    {
      _condition = new ConditionCollection(selectValidationProperties);
    }
  }
}
