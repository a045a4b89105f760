namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// The sink a pack reader reports to, and the base of the others. By default each entity read becomes a new
/// EntityData, entities are not tracked, and the other callbacks leave the data as read;
/// subclasses override the callbacks they need.
/// </summary>
public class PackReaderEventSink : IPackReaderEventSink
{
    public virtual bool TrackEntities => false;

    public virtual EntityData BeginEntity(long id, long instance, long instanceId, long partitionId, string domainKey, string entityDef)
    {
        return new EntityData(entityDef, id, instance, instanceId, partitionId, domainKey);
    }

    public virtual void EndEntity(EntityData entityData)
    {
    }

    public virtual void BeginEntities(EntityData entityData, string attributeName)
    {
    }

    /// <summary>
    /// True lets the reader keep the entities it read into the attribute.
    /// </summary>
    public virtual bool EndEntities(EntityData entityData, string attributeName, EntityAttributeData entityAttributeData)
    {
        return true;
    }

    public virtual void ReconcileReference(EntityData entityData)
    {
    }
}
