/*
 * Gives the items-field variant of CheckBox its IsEnabled flag, which reads as true when unset.
 * New instances are created under the CheckBox name.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

[Bindable(true)]
public class CheckBoxItemsField : ItemsField<CheckBoxItemsField>
{
    [Bindable(true)]
    public bool IsEnabled()
    {
        return Properties.BoolOrDefault(Names.IsEnabled, defaultValue: true)!.Value;
    }

    public CheckBoxItemsField IsEnabled(bool isEnabled)
    {
        // Writes the flag and returns this field for chaining.
        Properties.Bool(Names.IsEnabled, isEnabled);
        return this;
    }

    public CheckBoxItemsField() : base(Names.CheckBox)
    {
    }

    public CheckBoxItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string CheckBox = nameof(CheckBox);
        public const string IsEnabled = nameof(IsEnabled);
    }
}
