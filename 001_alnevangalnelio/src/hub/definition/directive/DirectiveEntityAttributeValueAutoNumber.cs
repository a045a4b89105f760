/*
 * Holds the auto-number option for an attribute value: a single nullable UseNext flag kept in
 * Properties that reads as null when unset. The parameterless constructor uses the AutoNumber
 * name, matching the key under which the parent value stores this object.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectiveEntityAttributeValueAutoNumber : Propertied
{
    private static class Names
    {
        public const string AutoNumber = "AutoNumber";
        public const string UseNext = "UseNext";
    }

    [Bindable(true)]
    public bool? UseNext()
    {
        return Properties.BoolOrDefault("UseNext");
    }

    public DirectiveEntityAttributeValueAutoNumber UseNext(bool? useNext)
    {
        Properties.Bool("UseNext", useNext);
        return this;
    }

    public DirectiveEntityAttributeValueAutoNumber() : base("AutoNumber")
    {
    }

    public DirectiveEntityAttributeValueAutoNumber(PropertyCollection properties) : base(properties)
    {
    }
}
