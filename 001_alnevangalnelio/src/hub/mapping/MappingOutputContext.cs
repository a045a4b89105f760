/*
 * MappingOutputContext is a thread context, created with useThreadStatic: true, that keeps one
 * MappingOutput record per Mapping. The record currently holds only an execution count.
 */
using System.Collections.Generic;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.mapping
{
    public class MappingOutputContext:ThreadContext<MappingOutputContext>
    {
        public Dictionary<Mapping, MappingOutput> MappingOutputs { get; protected set; } = new Dictionary<Mapping, MappingOutput>();

        public MappingOutputContext():base(useThreadStatic: true)
        {
        }

        public MappingOutput GetOutput(Mapping mapping)
        {
            // Creates and stores a record on first request. Later calls with an equal Mapping
            // return that same instance, so counts accumulate across calls.
            if (!this.MappingOutputs.TryGetValue(mapping, out MappingOutput output))
            {
                output = new MappingOutput();
                this.MappingOutputs[mapping] = output;
            }

            return output;
        }

        public class MappingOutput
        {
            public int ExecutionCount { get; set; }
        }
    }
}
