/*
 * Plain holder pairing a source domain key and entity id with another domain key and entity id.
 */
namespace alnevan.galnelio.hub.entity
{
    public class EntityMapSource
    {
        public string SourceDomainKey { get; set; }
        public long SourceEntityId { get; set; }
        public string DomainKey { get; set; }
        public long EntityId { get; set; }
    }
}
