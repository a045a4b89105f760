/*
 * Defines a bindable check-box field with an enabled flag and two nested settings objects, a
 * layout and an auto-label. Each nested object is cached in a field and also stored as a
 * sub-collection of properties. The setters update both places, and onPropertiesSet rebuilds the
 * cached wrappers from the stored sub-collections.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

[Bindable(true)]
public class CheckBox : Field<CheckBox>
{
    private CheckBoxLayout? _layout;
    private AutoLabel? _autoLabel;

    public override string Type => Names.CheckBox;

    [Bindable(true)]
    public bool IsEnabled()
    {
        // A missing entry reads as true, so check boxes are enabled unless explicitly turned off.
        return Properties.BoolOrDefault(Names.IsEnabled, defaultValue: true)!.Value;
    }

    public CheckBox IsEnabled(bool isEnabled)
    {
        Properties.Bool(Names.IsEnabled, isEnabled);
        return this;
    }

    [Bindable(true)]
    public CheckBoxLayout? Layout()
    {
        return _layout;
    }

    public CheckBox Layout(CheckBoxLayout? layout)
    {
        _layout = layout;

        // Storing the layout's own collection keeps the saved properties in step with the cached
        // wrapper. A null layout is passed through as the stored value.
        Properties.Properties(Names.Layout, layout?.Properties);

        return this;
    }

    [Bindable(true)]
    public AutoLabel? AutoLabel()
    {
        return _autoLabel;
    }

    public CheckBox AutoLabel(AutoLabel? autoLabel)
    {
        _autoLabel = autoLabel;

        // The key is the literal AutoLabel, taken from nameof rather than from the Names class.
        Properties.Properties(nameof(AutoLabel), autoLabel?.Properties);

        return this;
    }

    public CheckBox() : base(Names.CheckBox)
    {
    }

    public CheckBox(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        PropertyCollection? layoutProperties = Properties.Properties(Names.Layout);

        if (layoutProperties != null)
        {
            _layout = new CheckBoxLayout(layoutProperties);
        }

        PropertyCollection? autoLabelProperties = Properties.Properties(nameof(AutoLabel));

        if (autoLabelProperties != null)
        {
            _autoLabel = new AutoLabel(autoLabelProperties);
        }
    }

    private static class Names
    {
        public const string CheckBox = nameof(CheckBox);
        public const string IsEnabled = nameof(IsEnabled);
        public const string Layout = nameof(Layout);
    }
}
