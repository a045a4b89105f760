using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.discussion
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Defines operations for creating post entity records from post information.
    /// </summary>
    public interface IPostInfoEntityDataGenerator
    {
        /// <summary>
        /// Create a new post entity and populate it with the specified information.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        EntityData Create(PostInfo info);
    }
}
