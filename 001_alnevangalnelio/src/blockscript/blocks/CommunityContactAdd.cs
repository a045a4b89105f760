/*
 * A block holding one ContactKey string, with BlockName "CommunityContactAdd". Copy returns a new
 * instance through the copy constructor, which copies the key and the base block fields.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class CommunityContactAdd : Block
    {
        private string _contactKey;

        public override string BlockName => "CommunityContactAdd";

        public string ContactKey
        {
            get { return _contactKey; }
            set { _contactKey = value; }
        }

        public CommunityContactAdd()
        {
        }

        public CommunityContactAdd(CommunityContactAdd addContactFromCommunityBlock)
            : base(addContactFromCommunityBlock)
        {
            ContactKey = addContactFromCommunityBlock.ContactKey;
        }

        public override Block Copy()
        {
            return new CommunityContactAdd(this);
        }
    }
}
