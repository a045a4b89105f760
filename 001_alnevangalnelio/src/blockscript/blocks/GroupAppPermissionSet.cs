/*
 * Script block holding App, Group, Roles and PartitionIdInput strings. Copy returns a new block
 * from the copy constructor, which assigns the four strings from the source.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupAppPermissionSet : Block
    {
        /// <summary>
        /// This literal is the key BlockLoader looks up to find the loader when writing the block
        /// to XML.
        /// </summary>
        public override string BlockName { get { return "GroupAppPermissionSet"; } }

        private string _app;
        public string App { get { return _app; } set { _app = value; } }


        private string _group;
        public string Group { get { return _group; } set { _group = value; } }

        private string _roles;
        public string Roles { get { return _roles; } set { _roles = value; } }

        private string _partitionIdInput;
        public string PartitionIdInput { get => _partitionIdInput; set => _partitionIdInput = value; }


        public GroupAppPermissionSet() : base() { }

        public GroupAppPermissionSet(GroupAppPermissionSet groupAppPermissionSet) : base()
        {
            this.App = groupAppPermissionSet.App;
            Group = groupAppPermissionSet.Group;
            Roles = groupAppPermissionSet.Roles;
            PartitionIdInput = groupAppPermissionSet.PartitionIdInput;
        }

        public override Block Copy()
        {
            return new GroupAppPermissionSet(this);
        }
    }
}
