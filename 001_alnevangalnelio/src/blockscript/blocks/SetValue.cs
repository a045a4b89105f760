/*
 * Script block with an Output name and two value strings, TextValue and BooleanValue; Copy returns
 * a new block from the copy constructor.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class SetValue : Block
    {

        public override string BlockName { get { return "SetValue"; } }

        private string _output;
        public string Output { get { return _output; } set { _output = value; } }

        private string _textValue;
        public string TextValue { get { return _textValue; } set { _textValue = value; } }

        private string _booleanValue;
        /// <summary>
        /// Held as a string, not a bool, so an unset value is null and no parsing happens in this
        /// class.
        /// </summary>
        public string BooleanValue { get { return _booleanValue; } set { _booleanValue = value; } }

        public SetValue() : base() { }

        public SetValue(SetValue setValue)
        {
            Output = setValue.Output;
            TextValue = setValue.TextValue;
            BooleanValue = setValue.BooleanValue;
        }

        public override Block Copy()
        {
            return new SetValue(this);
        }
    }
}
