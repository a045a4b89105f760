namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// Tags of the fields PackWriter writes for a record and its attributes. 255 is not a tag: it
/// closes an attribute and the post-attribute fields of a record.
/// </summary>
public enum EntityDataAttribute : byte
{
    _id = 1,
    _instance = 2,
    _instanceId = 3,
    _partitionId = 4,
    _domainKey = 5,
    _entityDef = 6,
    _attributes = 7,
    _post = 8,
    _filled = 9,
    _hubPath = 10,
    _lastRemoveInstance = 11,
    _initialAccessLevel = 12,
    _accessLevel = 13,
    _hasRestrictedChildren = 14,
    _indexKey = 15,
    _cleared = 16,
    _hadExplicitInitialValue = 17,
    _attribute = 18,
    _change = 19,
    _type = 20,
    _string = 21,
    _bool = 22,
    _datetime = 23,
    _integer = 24,
    _decimal = 25,
    _guid = 26,
    _xml = 27
}
