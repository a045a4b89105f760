/*
 * Holds mapping options as enum entries on a node named "Options": the out-of-range behavior and
 * the empty-assignment behavior. Each one falls back to its enum's Default member when no value is
 * read.
 */
using System;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetMappingOptions : property.Propertied
    {
        private static class Names
        {
            public const string Options = "Options";
        }

        public EmbeddedWorksheetMappingOptions() : base(Names.Options) { }

        public EmbeddedWorksheetMappingOptions(property.PropertyCollection properties) : base(properties) { }

        public EmbeddedWorksheetOutOfRangeBehavior OutOfRangeBehavior()
        {
            return Properties.EnumOrDefault(nameof(OutOfRangeBehavior), EmbeddedWorksheetOutOfRangeBehavior.Default);
        }

        /// <summary>
        /// No nested objects are cached here, so both settings live only in the property store and
        /// no onPropertiesSet override is needed.
        /// </summary>
        public EmbeddedWorksheetMappingOptions OutOfRangeBehavior(EmbeddedWorksheetOutOfRangeBehavior outOfRangeBehavior)
        {
            Properties.Enum(nameof(OutOfRangeBehavior), outOfRangeBehavior);
            return this;
        }

        public EmbeddedWorksheetEmptyAssignmentBehavior EmptyAssignmentBehavior()
        {
            return Properties.EnumOrDefault(nameof(EmptyAssignmentBehavior), EmbeddedWorksheetEmptyAssignmentBehavior.Default);
        }

        public EmbeddedWorksheetMappingOptions EmptyAssignmentBehavior(EmbeddedWorksheetEmptyAssignmentBehavior emptyAssignmentBehavior)
        {
            Properties.Enum(nameof(EmptyAssignmentBehavior), emptyAssignmentBehavior);
            return this;
        }
    }
}
