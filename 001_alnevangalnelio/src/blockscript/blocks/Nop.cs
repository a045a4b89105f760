/*
 * Block with no data of its own; Copy returns a new Nop, and BlockName returns the base class's
 * value.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class Nop : Block
    {
        public override string BlockName { get { return base.BlockName; } }

        public Nop() : base() { }

        public Nop(Nop nop) : base() { }

        public override Block Copy()
        {
            return new Nop(this);
        }
    }
}
