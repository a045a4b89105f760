/*
 * Reads and writes AccountProfileUpdate blocks as XML, using one shared EntityLoader for the
 * optional Entity child. Reading runs the base loader first, then parses the Entity element if
 * there is one. Writing runs the base first and appends an Entity element only when the block has
 * an Entity, so a block without one round-trips with Entity still null.
 */
using System.Xml.Linq;

using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class AccountProfileUpdateLoader : BlockLoader
    {
        /// <summary>
        /// Created once in the static constructor and shared by every instance of this loader.
        /// </summary>
        private static EntityLoader _entityLoader;

        static AccountProfileUpdateLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public AccountProfileUpdateLoader() : base("AccountProfileUpdate", "AccountProfileUpdates") { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The block must be an AccountProfileUpdate; for any other type the as cast gives
            // null, and setting Entity below would throw.
            AccountProfileUpdate accountProfileUpdateBlock = block as AccountProfileUpdate;

            XElement entityXml = blockXml.Element("Entity");
            if (entityXml != null)
            {
                accountProfileUpdateBlock.Entity = _entityLoader.CreateFromXml(entityXml);
            }
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            AccountProfileUpdate accountProfileUpdateBlock = block as AccountProfileUpdate;

            if (accountProfileUpdateBlock.Entity != null)
            {
                blockXml.Add(_entityLoader.CreateXml(accountProfileUpdateBlock.Entity));
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new AccountProfileUpdate();
        }

        public static class AccountProfileUpdateXml
        {
            public const string AccountProfileUpdate = "AccountProfileUpdate";
            public const string AccountProfileUpdates = "AccountProfileUpdates";

            public const string Entity = "Entity";
        }
    }
}
