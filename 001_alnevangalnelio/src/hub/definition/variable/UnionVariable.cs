/*
 * Union set variable: a SetVariable named "Union" that inherits the first and second inputs and
 * SetOptions. Its fluent setters return SetVariable rather than UnionVariable.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class UnionVariable : SetVariable
    {
        public static class UnionVariableNames
        {
            public const string Union = "Union";
        }

        public UnionVariable() : base(UnionVariableNames.Union)
        {

        }

        public UnionVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
