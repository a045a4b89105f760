/*
 * Conditional block holding two inputs, LeftInput and RightInput, an Operator of OperatorType, and
 * Then and Else lists of nested blocks. Both lists start empty. Copy goes through the copy
 * constructor, which copies the inputs and operator and rebuilds each list by calling Copy on
 * every child, so the whole branch tree is duplicated.
 */
using System.Collections.Generic;

using alnevan.galnelio.condition;

namespace alnevan.galnelio.blockscript.blocks
{
    public class If : Block
    {

        public override string BlockName { get { return "If"; } }

        private string _leftInput;
        public string LeftInput { get { return _leftInput; } set { _leftInput = value; } }
        private string _rightInput;
        public string RightInput { get { return _rightInput; } set { _rightInput = value; } }
        private List<Block> _then;
        public List<Block> Then { get { return _then; } set { _then = value; } }
        private List<Block> _else;
        public List<Block> Else { get { return _else; } set { _else = value; } }
        private OperatorType _operator;
        public OperatorType Operator { get { return _operator; } set { _operator = value; } }
        public If() : base() { Then = new List<Block>(); Else = new List<Block>(); }

        public If(If @if) : base()
        {
            LeftInput = @if.LeftInput;
            RightInput = @if.RightInput;
            Operator = @if.Operator;

            // A null list in the source becomes an empty list in the copy rather than staying
            // null.
            Then = new List<Block>();
            if (@if.Then != null) foreach (Block block in @if.Then) Then.Add(block.Copy());

            Else = new List<Block>();
            if (@if.Else != null) foreach (Block block in @if.Else) Else.Add(block.Copy());
        }

        public override Block Copy()
        {
            return new If(this);
        }
    }
}
