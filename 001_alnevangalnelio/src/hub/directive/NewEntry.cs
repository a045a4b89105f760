/*
 * Directive entry recording a newly created entity by its id and entity definition name. It can
 * only be built with both values or over an existing collection, because it has no parameterless
 * constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class NewEntry : EntryOf<NewEntry>
    {
        public static class Names
        {
            public const string New = "New";
            public const string EntityId = "EntityId";
            public const string EntityDefName = "EntityDefName";
        }

        public long EntityId() => Properties.Long("EntityId");
        public NewEntry EntityId(long entityId)
        {
            Properties.Long("EntityId", entityId);
            return this;
        }

        public string EntityDefName() => Properties.String("EntityDefName");
        public NewEntry EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        public NewEntry(long entityId, string entityDefName) : base("New")
        {
            // Chains both setters so the entry is fully populated as soon as it is constructed.
            EntityId(entityId)
                .EntityDefName(entityDefName);
        }

        public NewEntry(PropertyCollection properties) : base(properties) { }
    }
}
