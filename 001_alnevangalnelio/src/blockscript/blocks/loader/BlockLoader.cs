/*
 * Base for the block loaders and the dispatcher that turns lists of blocks into XML and back. A
 * static table, built once, maps each block name to one shared loader instance. Reading a list
 * looks up each child element's name in that table, and writing a list looks up each block's
 * BlockName, so the two must agree for a block to round-trip. Elements or blocks with no matching
 * entry are dropped without error.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using alnevan.galnelio.appresource;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public abstract class BlockLoader : AppResourceLoaderBase<Block>
    {
        /// <summary>
        /// Filled only by the static constructor and read, never changed, by resolveLoader after
        /// that.
        /// </summary>
        private static Dictionary<string, BlockLoader> _blockLoaders;

		#region Constructors


		/// <summary>
		/// Runs once, before BlockLoader is first used. Each name must be unique, because
		/// Dictionary.Add throws on a duplicate key and the type would then fail to initialise.
		/// Creating each loader here also runs that loader's own static constructor.
		/// </summary>
		static BlockLoader()
        {
            _blockLoaders = new Dictionary<string, BlockLoader>();
            _blockLoaders.Add("AccountProfileUpdate", new AccountProfileUpdateLoader());
            _blockLoaders.Add("AppConfigure", new AppConfigureLoader());
            _blockLoaders.Add("CommunityContactAdd", new CommunityContactAddLoader());
            _blockLoaders.Add("CompanyProfileUpdate", new CompanyProfileUpdateLoader());
            _blockLoaders.Add("EntityCreate", new EntityCreateLoader());
            _blockLoaders.Add("EntityGet", new EntityGetLoader());
            _blockLoaders.Add("EntityImport", new EntityImportLoader());
            _blockLoaders.Add("EntityUpdate", new EntityUpdateLoader());
            _blockLoaders.Add("GroupMemberAdd", new GroupMemberAddLoader());
            _blockLoaders.Add("GroupMemberRemove", new GroupMemberRemoveLoader());
            _blockLoaders.Add("GetControlValue", new GetControlValueLoader());
            _blockLoaders.Add("GetEntityValue", new GetEntityValueLoader());
            _blockLoaders.Add("If", new IfLoader());
            _blockLoaders.Add("SetControlIsVisible", new SetControlIsVisibleLoader());
            _blockLoaders.Add("SetControlValue", new SetControlValueLoader());
            _blockLoaders.Add("SetValue", new SetValueLoader());
            _blockLoaders.Add("ShowMessage", new ShowMessageLoader());
            _blockLoaders.Add("IfEmpty", new IfEmptyLoader());
            _blockLoaders.Add("ForIndexes", new ForIndexesLoader());
            _blockLoaders.Add("GetParameterValue", new GetParameterValueLoader());
            _blockLoaders.Add("SetViewValue", new SetViewValueLoader());
            _blockLoaders.Add("IfNotEmpty", new IfNotEmptyLoader());
            _blockLoaders.Add("Native", new NativeLoader());
            _blockLoaders.Add("ExecuteWorkflowAction", new ExecuteWorkflowActionLoader());
            _blockLoaders.Add("GroupCreate", new GroupCreateLoader());
			_blockLoaders.Add("GroupAppPermissionSet", new GroupAppPermissionSetLoader());
			_blockLoaders.Add("SuppressHub", new SuppressHubLoader());
		}

        public BlockLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName)
        { }
		#endregion

		/// <summary>
		/// Returns null for a name not in the table; a null name makes ContainsKey throw
		/// ArgumentNullException.
		/// </summary>
		private static BlockLoader resolveLoader(string blockName)
        {
            if (!_blockLoaders.ContainsKey(blockName))
            {
                return null;
            }
            return _blockLoaders[blockName];
        }
        public static List<Block> CreateListFromXml(XElement blocksXml)
        {
            List<Block> blocks = new List<Block>();

            // Child elements are handled in document order, so the returned list keeps that order.
            foreach (XElement blockXml in blocksXml.Elements())
            {
                // XName.ToString puts any XML namespace in braces before the local name, so only
                // elements with no namespace can match a table key; a plain If element matches,
                // but the same element in a namespace does not.
                BlockLoader blockLoader = resolveLoader(blockXml.Name.ToString());
                if (blockLoader != null)
                {
                    Block block = blockLoader.CreateFromXml(blockXml);
                    blocks.Add(block);
                }
            }

            return blocks;
        }

        public static XElement CreateListXml(IEnumerable<Block> blocks)
        {
			// Wraps the list in an element named Blocks.
			return CreateListXml(blocks, "Blocks");
        }

		public static XElement CreateListXml(IEnumerable<Block> blocks, string pluralXmlName)
		{
			// An empty sequence yields an empty element with the given name.
			XElement blocksXml = new XElement(pluralXmlName);

			foreach (Block block in blocks)
			{
				// A block whose BlockName is not a table key is left out of the output, so the
				// element can hold fewer children than there were blocks.
				BlockLoader blockLoader = resolveLoader(block.BlockName);
				if (blockLoader != null)
				{
					blocksXml.Add(blockLoader.CreateXml(block));
				}
			}

			return blocksXml;
		}

		public static class BlockXml
    {
      public const string Block = "Block";
      public const string Blocks = "Blocks";

    }

  }
    
}
