/*
 * Script block that holds an Entity plus two strings, OutputId and PartitionIdInput. Copy goes
 * through the copy constructor, which passes the source to the base copy constructor, copies both
 * strings and builds a fresh Entity from the source's, so the copy and the original never share
 * one Entity instance.
 */
using alnevan.galnelio.entity;


namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityCreate : Block
    {
        public override string BlockName { get { return "EntityCreate"; } }

        private Entity _entity;
        public Entity Entity { get { return _entity; } set { _entity = value; } }

        private string _outputId;
        public string OutputId {get { return _outputId; } set { _outputId = value; }}

        private string _partitionIdInput;
        public string PartitionIdInput { get => _partitionIdInput; set => _partitionIdInput = value; }

        public override Block Copy()
        {
            return new EntityCreate(this);
        }

        public EntityCreate() : base() { }

        public EntityCreate(EntityCreate entityCreateBlock) : base(entityCreateBlock)
        {
            OutputId = entityCreateBlock.OutputId;
            PartitionIdInput = entityCreateBlock.PartitionIdInput;

            // A null Entity in the source leaves the copy's Entity null.
            if (entityCreateBlock.Entity != null)
            {
                Entity = new Entity(entityCreateBlock.Entity, copyKeys: true, copyClientId: true);
            }
        }
    }
}
