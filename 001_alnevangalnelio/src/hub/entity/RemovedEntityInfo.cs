/*
 * Plain data holder with a removed entity id, an optional parent id and an attribute name.
 */
namespace alnevan.galnelio.hub.entity
{
    public class RemovedEntityInfo
    {
        #region Properties
        public long RemovedEntityId { get; set; }
        public long? ParentEntityId { get; set; }
        public string AttributeName { get; set; }
        #endregion

        #region Initialize
        public RemovedEntityInfo()
        {
        }
        #endregion
    }
}
