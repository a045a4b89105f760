/*
 * Writer-side sink with only BeginEntity and BeginEntities callbacks, and no end callbacks.
 */
namespace alnevan.galnelio.hub.entity.pack;

public interface IPackWriterEventSink
{
    void BeginEntities(EntityData entityData, string name, EntityAttributeData entityAttributeData);

    void BeginEntity(EntityData entityData);
}
