/*
 * Carries a single Ref string, with a copy constructor that takes that string from another
 * instance.
 */
namespace alnevan.galnelio.blockscript
{
    using alnevan.galnelio.blockscript.blocks;

    public class BlockScriptImport
    {
        private string _ref;

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public BlockScriptImport()
        {
        }

        public BlockScriptImport(BlockScriptImport blockScriptImport)
        {
            Ref = blockScriptImport.Ref;
        }
    }
}
