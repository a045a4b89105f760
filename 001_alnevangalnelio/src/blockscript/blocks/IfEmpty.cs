/*
 * Branch block with one Input string and Then and Else lists of nested blocks, both empty on
 * construction. Copy uses the copy constructor, which copies Input and clones each child block in
 * order with its own Copy.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.blockscript.blocks
{
    public class IfEmpty : Block
    {

        public override string BlockName { get { return "IfEmpty"; } }

        private string _input;
        public string Input { get { return _input; } set { _input = value; } }
        private List<Block> _then;
        public List<Block> Then { get { return _then; } set { _then = value; } }
        private List<Block> _else;
        public List<Block> Else { get { return _else; } set { _else = value; } }

        public IfEmpty() : base() { Then = new List<Block>(); Else = new List<Block>(); }

        public IfEmpty(IfEmpty ifEmpty) : base()
        {
            Input = ifEmpty.Input;

            // New lists are made even when the source lists are null, so the copy ends up with two
            // non-null lists.
            Then = new List<Block>();
            if (ifEmpty.Then != null) foreach (Block block in ifEmpty.Then) Then.Add(block.Copy());

            Else = new List<Block>();
            if (ifEmpty.Else != null) foreach (Block block in ifEmpty.Else) Else.Add(block.Copy());
        }
        public override Block Copy()
        {
            return new IfEmpty(this);
        }

    }
}
