using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.discussion
{
    /// <summary>
    /// Defines operations for initializing EntityData.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IEntityDataFactory
    {
        /// <summary>
        /// Create a new entity using the specified entity def.
        /// </summary>
        /// <param name="entityDef"></param>
        /// <returns></returns>
        EntityData Create(string entityDef);
    }
}
