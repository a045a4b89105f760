/*
 * Script block naming a contact key and a group. Copy makes a new block through the copy
 * constructor, which passes the source to the base copy constructor and then copies both strings.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupMemberAdd : Block
    {
        /// <summary>
        /// Matches the GroupMemberAdd key in BlockLoader's table.
        /// </summary>
        public override string BlockName { get { return "GroupMemberAdd"; } }

        private string _contactKey;
        public string ContactKey { get { return _contactKey; } set { _contactKey = value; } }

        private string _groupName;
        public string GroupName { get { return _groupName; } set { _groupName = value; } }
        public override Block Copy()
        {
            return new GroupMemberAdd(this);
        }

        public GroupMemberAdd() : base() { }

        public GroupMemberAdd(GroupMemberAdd groupMemberAddBlock) : base(groupMemberAddBlock)
        {
            ContactKey = groupMemberAddBlock.ContactKey;
            GroupName = groupMemberAddBlock.GroupName;
        }
    }
}
