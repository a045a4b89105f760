/*
 * Typed condition named "Parameter" that adds a Name property to the value-comparison settings of
 * TypeCondition. Through the generic base, the inherited setters return ParameterCondition for
 * chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[Bindable(true)]
public class ParameterCondition : TypeCondition<ParameterCondition>
{
    [Bindable(true)]
    public string Name() => Properties.String(Names.Name);
    public ParameterCondition Name(string name)
    {
        Properties.String(Names.Name, name);
        return this;
    }

    public ParameterCondition() : base("Parameter") { }
    public ParameterCondition(PropertyCollection properties) : base(properties) { }

    private static class Names
    {
        public const string Name = "Name";
    }
}
