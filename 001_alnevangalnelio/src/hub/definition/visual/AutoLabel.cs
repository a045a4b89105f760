/*
 * Holds one bindable flag, Disabled, in a property collection, and a missing entry reads as false.
 * CheckBox stores an instance of this class under its AutoLabel key.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

public class AutoLabel : Propertied
{
    public AutoLabel() : base("AutoLabel")
    {
    }

    public AutoLabel(PropertyCollection properties) : base(properties)
    {
    }

    [Bindable(true)]
    public bool Disabled()
    {
        return Properties.BoolOrDefault("Disabled", defaultValue: false)!.Value;
    }

    public AutoLabel Disabled(bool disabled)
    {
        Properties.Bool("Disabled", disabled);

        return this;
    }
}
