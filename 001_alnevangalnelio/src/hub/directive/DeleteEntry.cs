/*
 * Marks a delete directive entry; it carries no settings of its own beyond the entity id and child
 * entries inherited from EntryOf.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class DeleteEntry : EntryOf<DeleteEntry>
    {
        private static class Names
        {
            public const string Delete = "Delete";
        }

        public DeleteEntry() : base(Names.Delete)
        {

        }

        public DeleteEntry(PropertyCollection properties) : base(properties)
        {

        }
    }
}
