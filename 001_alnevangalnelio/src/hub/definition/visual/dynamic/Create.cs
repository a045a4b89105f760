/*
 * Settings object stored under the name "Create", declaring by attribute a boolean Auto that
 * defaults to false plus the strings NamePath, LabelPath and AttributesDynamicPrefix.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.dynamic;

[Bindable(true)]
[BoolProperty("Auto", DefaultState = PropertyBool.False)]
[StringProperty("NamePath")]
[StringProperty("LabelPath")]
[StringProperty("AttributesDynamicPrefix")]
public partial class Create : Propertied
{
    public Create()
        : base("Create")
    {
    }

    public Create(PropertyCollection properties)
        : base(properties)
    {
    }
}
