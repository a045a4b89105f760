using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.discussion
{
    // ReSharper disable once InconsistentNaming

    /// <summary>
    /// Defines operations for creating mention entity records from mention information.
    /// </summary>
    public interface IMentionInfoEntityDataGenerator
    {
        /// <summary>
        /// Create an entity data object from mention info.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        EntityData Create(MentionInfo info);
    }
}
