/*
 * Pair of strings, ClientId and AttributeAlias, with a copy constructor that copies both.
 */
namespace alnevan.galnelio.entity
{
    public class DefaultedEntity
    {
        public string ClientId { get; set; }
        public string AttributeAlias { get; set; }

        public DefaultedEntity() { }
        public DefaultedEntity(DefaultedEntity defaultedEntity)
        {
            ClientId = defaultedEntity.ClientId;
            AttributeAlias = defaultedEntity.AttributeAlias;
        }

    }
}
