namespace alnevan.galnelio.hub.entity;

public enum EntityAttributeDataItemState : byte
{
    /// <summary>
    /// Stored as a byte; Default is zero.
    /// </summary>
    Default = 0,

    Added = 1,

    Existing = 2,

    Removed = 3
}
