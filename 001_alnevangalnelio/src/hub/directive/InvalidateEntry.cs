/*
 * Describes an invalidate directive entry that lists the ids of entities to invalidate as a
 * sequence of longs.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class InvalidateEntry : EntryOf<InvalidateEntry>
    {
        public static class Names
        {
            public const string Invalidate = "Invalidate";
            public const string Entities = "Entities";
        }

        public IEnumerable<long> Entities()
        {
            return Properties.Longs(Names.Entities);
        }

        public InvalidateEntry Entities(IEnumerable<long> longs)
        {
            Properties.Longs(Names.Entities, longs);
            return this;
        }

        /// <summary>
        /// The only constructor for new entries requires the id list and stores it at once.
        /// </summary>
        public InvalidateEntry(IEnumerable<long> entities) : base(Names.Invalidate)
        {
            Entities(entities);
        }

        public InvalidateEntry(PropertyCollection properties) : base(properties)
        {
        }

        
    }
}
