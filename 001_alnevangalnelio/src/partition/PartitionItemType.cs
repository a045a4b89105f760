using System;

namespace alnevan.galnelio.partition
{
    /// <summary>
    /// The kind of a partition item; kinds combine where a request asks for several.
    /// </summary>
    [Flags]
    public enum PartitionItemType
    {
        None = 0,
        Domain = 1,
        App = 2,
        Project = 4,
        Default = Domain
    }
}
