/*
 * Branch block holding an Input string and Then and Else block lists, both created empty. Copy
 * goes through the copy constructor, which copies Input and fills fresh lists with Copy of each
 * child in order.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.blockscript.blocks
{
    public class IfNotEmpty : Block
    {

        public override string BlockName { get { return "IfNotEmpty"; } }

        private string _input;
        public string Input { get { return _input; } set { _input = value; } }
        private List<Block> _then;
        public List<Block> Then { get { return _then; } set { _then = value; } }
        private List<Block> _else;
        public List<Block> Else { get { return _else; } set { _else = value; } }

        public IfNotEmpty() : base() { Then = new List<Block>(); Else = new List<Block>(); }

        /// <summary>
        /// The parameter shares the class's name, so inside this body IfNotEmpty means the source
        /// block, not the type.
        /// </summary>
        public IfNotEmpty(IfNotEmpty IfNotEmpty) : base()
        {
            Input = IfNotEmpty.Input;

            Then = new List<Block>();
            if (IfNotEmpty.Then != null) foreach (Block block in IfNotEmpty.Then) Then.Add(block.Copy());

            Else = new List<Block>();
            if (IfNotEmpty.Else != null) foreach (Block block in IfNotEmpty.Else) Else.Add(block.Copy());
        }
        public override Block Copy()
        {
            return new IfNotEmpty(this);
        }

    }

}
