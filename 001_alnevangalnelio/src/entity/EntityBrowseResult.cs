/*
 * Holds the entity that EntityBrowseResultLoader builds from the browse command's result XML.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.entity
{
    public class EntityBrowseResult
    {
        private Entity _entity;

        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
    }
}
