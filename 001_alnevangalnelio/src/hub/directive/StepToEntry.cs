/*
 * Directive entry naming the step to move to, stored under "Step", with entry type "StepTo" when
 * built empty.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.directive
{
    public class StepToEntry : EntryOf<StepToEntry>
    {
        private static class Names
        {
            /// <summary>
            /// The property key for the target step name, distinct from the "StepTo" type name.
            /// </summary>
            public const string Step = "Step";
            public const string StepTo = "StepTo";
        }

        public string Step() => Properties.String(Names.Step);
        public StepToEntry Step(string step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        public StepToEntry() : base(Names.StepTo) { }
        public StepToEntry(PropertyCollection properties) : base(properties) { }
    }
}
