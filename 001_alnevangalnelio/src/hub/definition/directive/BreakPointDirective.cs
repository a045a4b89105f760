/*
 * Marks a breakpoint in a directive list. It carries no settings of its own, only the name
 * "BreakPoint" given by the parameterless constructor.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(false)]// Breakpoint directives don't support any property editing. 
    public class BreakPointDirective : Directive
    {
        public BreakPointDirective() : base(Names.BreakPoint)
        {
        }

        public BreakPointDirective(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string BreakPoint = "BreakPoint";
        }
    }
}
