/*
 * Callbacks for a pack reader: BeginEntity receives identity values and returns an EntityData,
 * EndEntity takes one back, and BeginEntities and EndEntities pair around a named attribute.
 */
namespace alnevan.galnelio.hub.entity.pack;

public interface IPackReaderEventSink
{
    bool TrackEntities { get; }

    EntityData BeginEntity(long id, long instance, long instanceId, long partitionId, string domainKey, string entityDef);

    void EndEntity(EntityData entityData);

    void BeginEntities(EntityData entityData, string attributeName);

    bool EndEntities(EntityData entityData, string attributeName, EntityAttributeData entityAttributeData);

    void ReconcileReference(EntityData entityData);
}
