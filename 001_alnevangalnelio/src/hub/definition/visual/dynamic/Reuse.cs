/*
 * Settings object stored under the name "Reuse", declaring by attribute a single boolean Disabled
 * that defaults to false.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.dynamic;

[Bindable(true)]
[BoolProperty("Disabled", DefaultState = PropertyBool.False)]
public partial class Reuse : Propertied
{
    public Reuse()
        : base("Reuse")
    {
    }

    public Reuse(PropertyCollection properties)
        : base(properties)
    {
    }
}
