/*
 * Script block holding an Entity and an OutputEntity string. Copy goes through the copy
 * constructor, which hands the source to the base copy constructor, copies the string and gives
 * the copy its own Entity built with copyKeys and copyClientId set.
 */
using alnevan.galnelio.entity;


namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityGet : Block
    {
        public override string BlockName { get { return "EntityGet"; } }

        private Entity _entity;
        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        private string _outputEntity;
        public string OutputEntity
        {
            get { return _outputEntity; }
            set { _outputEntity = value; }
        }

        public override Block Copy()
        {
            return new EntityGet(this);
        }

        public EntityGet() : base() { }

        public EntityGet(EntityGet entityGetBlock) : base(entityGetBlock)
        {
            OutputEntity = entityGetBlock.OutputEntity;

            // Skipped when the source has no Entity, so the copy's Entity stays null.
            if (entityGetBlock.Entity != null)
            {
                Entity = new Entity(entityGetBlock.Entity, copyKeys: true, copyClientId: true);
            }
        }
    }
}
