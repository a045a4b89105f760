/*
 * Loop block describing an index range. Each bound exists both as a fixed long and as a named
 * input string, alongside an increment, an output name for the current index and a nested list of
 * blocks in Each. The default constructor starts Each empty. Copy goes through the copy
 * constructor, which copies the scalars and rebuilds Each by calling Copy on every child block, so
 * nested loops and branches are cloned recursively.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.blockscript.blocks
{
    public class ForIndexes : Block
    {
        private long _startIndex;
        public long StartIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }

        private string _startIndexInput;
        public string StartIndexInput
        {
            get { return _startIndexInput; }
            set { _startIndexInput = value; }
        }

        private long _endIndex;
        public long EndIndex
        {
            get { return _endIndex; }
            set { _endIndex = value; }
        }

        private string _endIndexInput;
        public string EndIndexInput
        {
            get { return _endIndexInput; }
            set { _endIndexInput = value; }
        }

        private string _outputCurrentIndex;
        public string OutputCurrentIndex
        {
            get { return _outputCurrentIndex; }
            set { _outputCurrentIndex = value; }
        }

        private long _indexIncrement;
        public long IndexIncrement
        {
            get { return _indexIncrement; }
            set { _indexIncrement = value; }
        }

        private List<Block> _each;
        public List<Block> Each
        {
            get { return _each; }
            set { _each = value; }
        }

        public override string BlockName { get { return "ForIndexes"; } }


        public ForIndexes() : base()
        {
            Each = new List<Block>();
        }

        public ForIndexes(ForIndexes forIndexes) : base()
        {
            StartIndex = forIndexes.StartIndex;
            StartIndexInput = forIndexes.StartIndexInput;
            EndIndex = forIndexes.EndIndex;
            EndIndexInput = forIndexes.EndIndexInput;
            OutputCurrentIndex = forIndexes.OutputCurrentIndex;
            IndexIncrement = forIndexes.IndexIncrement;

            // Each is always a new list here, so a source with a null Each gives an empty list in
            // the copy, and right after copying the two blocks do not share a list.
            Each = new List<Block>();
            if (forIndexes.Each != null) foreach (Block block in forIndexes.Each) Each.Add(block.Copy());
        }

        public override Block Copy()
        {
            return new ForIndexes(this);
        }
    }
}
