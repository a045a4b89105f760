/*
 * A block carrying an Entity, with BlockName "CompanyProfileUpdate". Copy goes through the copy
 * constructor, which builds a new Entity from the source's entity. A null entity is left null.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    using alnevan.galnelio.entity;

    public class CompanyProfileUpdate : Block
    {
        private Entity _entity;

        public override string BlockName => "CompanyProfileUpdate";

        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public override Block Copy()
        {
            return new CompanyProfileUpdate(this);
        }

        public CompanyProfileUpdate()
        {
        }

        public CompanyProfileUpdate(CompanyProfileUpdate companyProfileUpdateBlock)
            : base(companyProfileUpdateBlock)
        {
            if (companyProfileUpdateBlock.Entity != null)
            {
                // Copied with the Entity copy constructor only when present, so the two blocks
                // never share an Entity instance.
                Entity = new Entity(companyProfileUpdateBlock.Entity, true, true);
            }
        }
    }
}
