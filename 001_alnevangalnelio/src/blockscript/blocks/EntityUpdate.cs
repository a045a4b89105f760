/*
 * Script block holding a single Entity. Copy uses the copy constructor, which passes the source to
 * the base copy constructor and, when an Entity is present, gives the copy a new Entity built from
 * it with copyKeys and copyClientId set.
 */
using alnevan.galnelio.entity;


namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityUpdate : Block
    {
        public override string BlockName { get { return "EntityUpdate"; } }

        private Entity _entity;
        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public override Block Copy()
        {
            return new EntityUpdate(this);
        }

        public EntityUpdate() : base() { }

        public EntityUpdate(EntityUpdate entityUpdateBlock) : base(entityUpdateBlock)
        {
            if (entityUpdateBlock.Entity != null)
            {
                Entity = new Entity(entityUpdateBlock.Entity, copyKeys: true, copyClientId: true);
            }
        }
    }
}
