/*
 * Describes a partition link that stores a To path and two enum settings, Scope and Source, as
 * properties. Both enums are nested in the class, and each getter supplies its own default when
 * nothing is stored.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.directive;

namespace alnevan.galnelio.hub.definition.datalink
{
    /// <summary>
    /// PartitionDataLink - Set the current Partition.
    /// </summary>
    [Bindable(true)]
    public class PartitionDataLink: DataLink
    {
        protected static class Names
        {
            public const string Partition = "Partition";
            public const string Scope = "Scope";
            public const string Source = "Source";
            public const string To = "To";
        }

        [Bindable(true)]
        [PathEditor]
        public string To() { return Properties.String(Names.To); }
        public PartitionDataLink To(string value) { Properties.String(Names.To, value); return this; }

        [Bindable(true)]
        public PartitionScope Scope()
        {
            // An unset scope reads as DomainPartition.
            return Properties.EnumOrDefault<PartitionScope>(Names.Scope, PartitionScope.DomainPartition);
        }

        public PartitionDataLink Scope(PartitionScope value)
        {
            Properties.Enum(Names.Scope, value);
            return this;
        }

        [Bindable(true)]
        public PartitionSource Source() { return Properties.EnumOrDefault<PartitionSource>(Names.Source, PartitionSource.Shell); }

        public PartitionDataLink Source(PartitionSource value) { Properties.Enum(Names.Source, value); return this; }

        /// <summary>
        /// Shell is the first member, so it has the underlying value zero, and it is also the
        /// getter's default.
        /// </summary>
        public enum PartitionSource
        {
            Shell,
            App
        }
        /// <summary>
        /// DomainPartition is the first member and the Scope default, so the zero value and an
        /// unset property read the same.
        /// </summary>
        public enum PartitionScope
        {
            DomainPartition,
            Partition
        }

        public PartitionDataLink()
            : base("Partition")
        {
        }

        public PartitionDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
