namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// The byte that opens each record in a pack: a record written in full, or a pointer to one
/// written earlier in the same pack.
/// </summary>
public enum EntityDataType : byte
{
    _data = 1,
    _pointer = 2
}
