using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.context
{
    /// <summary>
    /// Implemented by a host container (ContextFactory.Container) that creates new entities with
    /// its configured defaults. May return null, and callers then create the entity themselves.
    /// </summary>
    public interface ICreateDefaultEntity
    {
        EntityData CreateDefaultEntity(EntityData parent, string entityDef, string path, bool fillDefaults, bool fillHubPath,
            bool fillChildren, bool suggestAutoNumbers, bool disableEvents);
    }
}
