/*
 * The base for every block type, built on AppResourceBase. BlockName and Copy throw
 * NotImplementedException here, so each concrete block must override both for BlockScript copying
 * to work.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    using System;

    using alnevan.galnelio.appresource;

    public class Block : AppResourceBase
    {
        public virtual string BlockName => throw new NotImplementedException();

        public virtual Block Copy()
        {
            throw new NotImplementedException();
        }

        public Block()
        {
        }

        public Block(Block block)
            : base(block)
        {
        }
    }
}
