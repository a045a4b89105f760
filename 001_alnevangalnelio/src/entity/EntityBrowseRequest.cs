/*
 * Holds the id of the entity that EntityBrowseController.Browse should browse.
 */
using System.Xml.Serialization;

namespace alnevan.galnelio.entity
{
    public class EntityBrowseRequest
    {
        public long EntityId { get; set; }

    }
}
