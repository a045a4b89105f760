/*
 * Defines value-setting options plus reference, storage and inactive-state kinds for entities.
 */
using System;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Members are distinct bits and can be combined: OverrideDataType | SetIncludeDefault is 0x03,
    /// while None (0) sets no option.
    /// </summary>
    [Flags]
    public enum SetValueOptions
    {
        None = 0x00,
        OverrideDataType = 0x01,
        SetIncludeDefault = 0x02,
    }

    public enum EntityReferenceType : byte
    {
        Default,
        Link,
        Owner,
        OneToOne,
        Peer
    }

    public enum EntityStorageType : byte
    {
        Entity,
        Table,
        Extract
    }

    public enum InactiveState
    {
        Default,
        Deleted,
        Purged
    }
}
