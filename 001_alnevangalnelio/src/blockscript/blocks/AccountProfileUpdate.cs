/*
 * A block carrying an Entity, with BlockName "AccountProfileUpdate". Copy goes through the copy
 * constructor, which builds a new Entity from the source's entity. A null entity is left null.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    using alnevan.galnelio.entity;

    public class AccountProfileUpdate : Block
    {
        private Entity _entity;

        public override string BlockName => "AccountProfileUpdate";

        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public override Block Copy()
        {
            return new AccountProfileUpdate(this);
        }

        public AccountProfileUpdate()
        {
        }

        public AccountProfileUpdate(AccountProfileUpdate accountProfileUpdateBlock)
            : base(accountProfileUpdateBlock)
        {
            if (accountProfileUpdateBlock.Entity != null)
            {
                // The entity is copied with the Entity copy constructor, so the new block does not
                // share the source's Entity instance.
                Entity = new Entity(accountProfileUpdateBlock.Entity, true, true);
            }
        }
    }
}
