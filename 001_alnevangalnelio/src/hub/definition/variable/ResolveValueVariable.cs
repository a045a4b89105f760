/*
 * Defines a "ResolveValue" variable with no settings of its own; it uses only the inherited Name,
 * Value, Default, VariableScope and Condition, whose setters return ResolveValueVariable through
 * Variable<T>.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class ResolveValueVariable : Variable<ResolveValueVariable>
    {
        public static class Names
        {
            public const string ResolveValue = "ResolveValue";
        }
        
        public ResolveValueVariable() : base(Names.ResolveValue)
        {

        }

        public ResolveValueVariable(PropertyCollection properties) : base(properties)
        {
        }
    }
}
