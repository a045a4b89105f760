/*
 * Script block with a Label, a group name held in _name and exposed as Group, and a
 * PartitionIdInput; Copy builds a new block through the copy constructor.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupCreate : Block
    {
        /// <summary>
        /// BlockLoader uses this name to find the GroupCreate loader when writing XML.
        /// </summary>
        public override string BlockName { get { return "GroupCreate"; } }

        private string _label;
        public string Label { get { return _label; } set { _label = value; } }

        /// <summary>
        /// Backs the Group property.
        /// </summary>
        private string _name;
        public string Group { get { return _name; } set { _name = value; } }

        private string _partitionIdInput;
        public string PartitionIdInput { get => _partitionIdInput; set => _partitionIdInput = value; }

        public GroupCreate() : base() { }

        public GroupCreate(GroupCreate groupCreate) : base()
        {
            Name = groupCreate.Name;
            Label = groupCreate.Label;
            PartitionIdInput = groupCreate.PartitionIdInput;
        }

        public override Block Copy()
        {
            return new GroupCreate(this);
        }
    }
}
