/*
 * Declares a field type with no settings of its own; its Type and the name given by its
 * parameterless constructor are both the "PartitionMapTask" constant.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual.system
{
    public class PartitionMapTask : Field<PartitionMapTask>
    {
        public override string Type
        {
            get { return Names.PartitionMapTask; }
        }

        public PartitionMapTask() : base(Names.PartitionMapTask) { }

        public PartitionMapTask(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string PartitionMapTask = "PartitionMapTask";
        }
    }
}
