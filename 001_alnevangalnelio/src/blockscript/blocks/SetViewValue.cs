/*
 * Script block with three strings, Input, Property and ViewInput. Copy makes a new block through
 * the copy constructor, which assigns each one from the source.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class SetViewValue : Block
    {
        /// <summary>
        /// Used as the lookup key when BlockLoader writes this block to XML.
        /// </summary>
        public override string BlockName { get { return "SetViewValue"; } }

        private string _input;
        public string Input { get { return _input; } set { _input = value; } }

        private string _property;
        public string Property { get { return _property; } set { _property = value; } }

        private string _viewInput;
        public string ViewInput { get { return _viewInput; } set { _viewInput = value; } }

        public SetViewValue() : base() { }
        public SetViewValue(SetViewValue setViewValue)
        {
            Input = setViewValue.Input;
            Property = setViewValue.Property;
            ViewInput = setViewValue.ViewInput;
        }

        public override Block Copy()
        {
            return new SetViewValue(this);
        }
    }
}
