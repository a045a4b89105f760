/*
 * Defines a time-difference variable whose Start and End are stored as strings and whose Unit is
 * stored as a TimeDiffUnitType, all as keys of its property collection. It builds on MathVariable
 * with itself as the type argument. Its parameterless constructor names the collection TimeDiff,
 * the same string VariableCollection switches on to rebuild it.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.directive.variable;

namespace alnevan.galnelio.hub.definition.variable {

    using System.ComponentModel;


    using resourcebuilder.attribute;

    [Bindable(true)]
    public class TimeDiffVariable : MathVariable<TimeDiffVariable> {

        [Bindable(true)]
        public string Start()
        {
            return Properties.String(Names.Start);
        }

        public TimeDiffVariable Start(string start)
        {
            Properties.String(Names.Start, start);
            return this;
        }

        [Bindable(true)]
        public string End()
        {
            return Properties.String(Names.End);
        }

        public TimeDiffVariable End(string end)
        {
            Properties.String(Names.End, end);
            return this;
        }


        [Bindable(true)]
        public TimeDiffUnitType Unit()
        {
            // When no Unit was stored, the getter falls back to TimeDiffUnitType.Default rather
            // than failing.
            return Properties.EnumOrDefault(Names.Unit, TimeDiffUnitType.Default);
        }

        public TimeDiffVariable Unit(TimeDiffUnitType timeDiffUnit)
        {
            Properties.Enum(Names.Unit, timeDiffUnit);
            return this;
        }


        public TimeDiffVariable():base(Names.TimeDiff)
        {
        }
               
        public TimeDiffVariable(PropertyCollection properties):base(properties)
        {
        }

        private static class Names
        {
            public const string TimeDiff = "TimeDiff";
            public const string Start = "Start";
            public const string End = "End";
            public const string Unit = "Unit";
        }
    }
}
