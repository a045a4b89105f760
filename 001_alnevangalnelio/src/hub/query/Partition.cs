/*
 * Stores a partition selection as named entries in the inherited property collection: an id, a
 * scope, a range of ids and several include-children flags. Getters supply values for unset
 * entries (scope Partition, flags false, id and range null), and setters return this for chaining.
 * The copy constructor wraps a new PropertyCollection built from the source's properties instead
 * of sharing the source's collection object.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class Partition : Propertied
    {
        public Partition():base(Names.Partition)
        {
        }

        public Partition(Partition partition) : this(new PropertyCollection(partition.Properties))
        {
            
        }

        public Partition(PropertyCollection properties) : base(properties)
        {
            
        }

        private static class Names
        {
            public const String Partition = "Partition";
            public const String Id = "Id";
            public const String IncludeAllChildrenOfScope = "IncludeAllChildrenOfScope";
            public const String IncludeChildDomainPartitions = "IncludeChildDomainPartitions";
            public const String IncludeChildSubPartitions = "IncludeChildSubPartitions";
            public const String IncludeChildAppPartitions = "IncludeChildAppPartitions";
            public const String Range = "Range";
            public const String Scope = "Scope";
            public const String IncludeChildPartitionsInRange = "IncludeChildPartitionsInRange";
        }

        [Bindable(true)]
        public String ChildAppPartitionsAppName()
        {
            // This key is a string literal rather than a Names constant, so the getter and the
            // setter must spell it the same way.
            return this.Properties.String("ChildAppPartitionsAppName");
        }

        public Partition ChildAppPartitionsAppName(String value)
        {
            this.Properties.String("ChildAppPartitionsAppName", value);
            return this;
        }
        
        [Bindable(true)]
        public long? Id()
        {
            return this.Properties.LongOrDefault(Names.Id, null);
        }

        public Partition Id(long? id)
        {
            this.Properties.Long(Names.Id, id);
            return this;
        }

        [Bindable(true)]
        public bool IncludeAllChildrenOfScope()
        {
            // The false default passed in is what the flag reads as when the entry is unset.
            return this.Properties.BoolOrDefault(Names.IncludeAllChildrenOfScope,false).Value;
        }

        public Partition IncludeAllChildrenOfScope(bool includeAllChildrenOfScope)
        {
            this.Properties.Bool(Names.IncludeAllChildrenOfScope, includeAllChildrenOfScope);
            return this;
        }

        [Bindable(true)]
        public bool IncludeChildDomainPartitions()
        {
            return this.Properties.BoolOrDefault(Names.IncludeChildDomainPartitions,false).Value;
        }

        public Partition IncludeChildDomainPartitions(bool value)
        {
            this.Properties.Bool(Names.IncludeChildDomainPartitions,value);
            return this;
        }

        [Bindable(true)]
        public bool IncludeChildSubPartitions()
        {
            return this.Properties.BoolOrDefault(Names.IncludeChildSubPartitions,false).Value;
        }

        public Partition IncludeChildSubPartitions(bool value)
        {
            this.Properties.Bool(Names.IncludeChildSubPartitions,value);
            return this;
        }

        [Bindable(true)]
        public bool IncludeChildAppPartitions()
        {
            return this.Properties.BoolOrDefault(Names.IncludeChildAppPartitions,false).Value;
        }

        public Partition IncludeChildAppPartitions(bool value)
        {
            this.Properties.Bool(Names.IncludeChildAppPartitions,value);
            return this;
        }

        [Bindable(true)]
        public long[] Range()
        {
            // The range is stored as one comma-separated string: ids 3, 7 and 12 are kept as
            // "3,7,12" and parsed back to {3, 7, 12}. Null or empty storage yields null, not an
            // empty array.
            var range = this.Properties.String(Names.Range);
            if (String.IsNullOrEmpty(range))
            {
                return null;
            }

            // long.Parse throws if the stored text holds anything other than comma-separated
            // integers.
            return range.Split(',').Select(long.Parse).ToArray();
        }

        /// <summary>
        /// Forwards the params array to the enumerable overload. The cast selects that overload
        /// instead of recursing into this one.
        /// </summary>
        public Partition Range(params long[] partitionRange)
        {
            return this.Range((partitionRange == null) ? null : ((System.Collections.Generic.IEnumerable<long>)partitionRange));
        }

        public Partition Range(System.Collections.Generic.IEnumerable<long> partitionRange)
        {
            // A null or empty range clears the entry, so reading it back returns null rather than
            // an empty array.
            if ((partitionRange == null) || (!partitionRange.Any()))
            {
                this.Properties.String(Names.Range, null);
            }
            else {
                this.Properties.String(Names.Range, String.Join(",", partitionRange));
            }
            return this;
        }

        [Bindable(true)]
        public PartitionScope Scope()
        {
            // An unset scope reads as Partition.
            return Properties.EnumOrDefault(Names.Scope, PartitionScope.Partition);
        }

        public Partition Scope(PartitionScope scope)
        {
            Properties.Enum(Names.Scope, scope);
            return this;
        }

        /// <summary>
        /// This getter is marked not bindable, unlike the other getters in this class.
        /// </summary>
        [Bindable(false)]
        public bool IncludeChildPartitionsInRange()
        {
            // Coalesces a null result to false instead of calling .Value as the other flag getters
            // do.
            return this.Properties.BoolOrDefault(Names.IncludeChildPartitionsInRange,false)??false;
        }

        public Partition IncludeChildPartitionsInRange(bool includeChildPartitionsInRange)
        {
            this.Properties.Bool(Names.IncludeChildPartitionsInRange, includeChildPartitionsInRange);
            return this;
        }
    }
}
