using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.discussion
{
    // ReSharper disable once InconsistentNaming

    /// <summary>
    /// Defines operations for creating or updating Discussion information suitable for storage as an entity record. 
    /// </summary>
    public interface IDiscussionInfoEntityDataGenerator
    {
        /// <summary>
        /// Create an entity data object from discussion info.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        EntityData Create(DiscussionInfo info);
        /// <summary>
        /// Update an existing discussion entity with new info.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="existing"></param>
        void Update(DiscussionInfo info, EntityData existing);
    }
}
