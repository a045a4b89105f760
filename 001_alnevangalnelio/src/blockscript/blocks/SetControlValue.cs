/*
 * Script block naming a control and its Scope, with Input and DataType strings. Copy returns a new
 * block from the copy constructor, which assigns all four members.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class SetControlValue : Block
    {

        /// <summary>
        /// Matches the SetControlValue key in BlockLoader's table, which is how the block finds its
        /// loader when written to XML.
        /// </summary>
        public override string BlockName { get { return "SetControlValue"; } }


        private string _controlName;
        public string ControlName { get { return _controlName; } set { _controlName = value; } }
        private string _input;
        public string Input { get { return _input; } set { _input = value; } }
        private string _dataType;
        public string DataType { get { return _dataType; } set { _dataType = value; } }

        private ControlNameScope _scope;
        public ControlNameScope Scope { get => _scope; set => _scope = value; }

        public SetControlValue() : base() { }
        public SetControlValue(SetControlValue setControlValueBlock)
        {
            ControlName = setControlValueBlock.ControlName;
            Input = setControlValueBlock.Input;
            DataType = setControlValueBlock.DataType;
            Scope = setControlValueBlock.Scope;
        }

        public override Block Copy()
        {
            return new SetControlValue(this);
        }
    }
}
