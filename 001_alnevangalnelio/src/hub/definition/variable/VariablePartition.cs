/*
 * Describes a partition reference for variables as a fluent wrapper over a property collection
 * with an Id string and a PartitionScope. The scope defaults to PartitionScope.Partition when
 * unset.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable {
    [Bindable(true)]
    public class VariablePartition : Propertied {
        [Bindable(true)]
        [ExpressionEditor]
        public string Id() {
            return Properties.String(Names.Id);
        }

        public VariablePartition Id(string id) {
            Properties.String(Names.Id, id);
            return this;
        }

        [Bindable(true)] public PartitionScope Scope() {
            return Properties.EnumOrDefault(Names.Scope, PartitionScope.Partition);
        }

        public VariablePartition Scope(PartitionScope scope) {
            Properties.Enum(Names.Scope, scope);
            return this;
        }

        public VariablePartition() : base("Partition") { }
        /// <summary>
        /// Builds from a query Partition by wrapping a new PropertyCollection made from that
        /// partition's Properties. Because it reads partition.Properties directly, a null partition
        /// throws.
        /// </summary>
        public VariablePartition(Partition partition):this(new PropertyCollection(partition.Properties)){}
        public VariablePartition(PropertyCollection properties) :base(properties) {}

        private static class Names {
            public const string Partition = "Partition";
            public const string Id = "Id";
            public const string Scope = "Scope";
        }
    }
}
