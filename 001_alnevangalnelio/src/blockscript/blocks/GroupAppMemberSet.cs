/*
 * Script block holding four strings, App, Group, Roles and PartitionIdInput, each a plain get and
 * set over its own field.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupAppMemberSet : Block
    {
        /// <summary>
        /// Returns whatever the base class gives rather than a literal name of its own.
        /// </summary>
        public override string BlockName { get { return base.BlockName; } }

        private string _app;
        public string App { get { return _app; } set { _app = value; } }


        private string _group;
        public string Group { get { return _group; } set { _group = value; } }

        private string _roles;
        public string Roles { get { return _roles; } set { _roles = value; } }

        private string _partitionIdInput;
        public string PartitionIdInput { get => _partitionIdInput; set => _partitionIdInput = value; }
    }
}
