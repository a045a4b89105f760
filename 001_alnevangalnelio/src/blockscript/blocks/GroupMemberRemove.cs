/*
 * Script block naming a contact key and a group to remove it from. Copy builds a new block via the
 * copy constructor, which passes the source to the base copy constructor and copies both strings.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GroupMemberRemove : Block
    {
        /// <summary>
        /// Key matched against BlockLoader's table when the block is written.
        /// </summary>
        public override string BlockName { get { return "GroupMemberRemove"; } }

        private string _contactKey;
        public string ContactKey { get { return _contactKey; } set { _contactKey = value; } }

        private string _groupName;
        public string GroupName { get { return _groupName; } set { _groupName = value; } }
        public override Block Copy()
        {
            return new GroupMemberRemove(this);
        }

        public GroupMemberRemove() : base() { }

        public GroupMemberRemove(GroupMemberRemove groupMemberRemoveBlock) : base(groupMemberRemoveBlock)
        {
            ContactKey = groupMemberRemoveBlock.ContactKey;
            GroupName = groupMemberRemoveBlock.GroupName;
        }
    }

}
