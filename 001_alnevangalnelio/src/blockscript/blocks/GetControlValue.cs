/*
 * Script block naming a control and a Scope for that name, with Output, DataType and DataPath
 * strings. Copy returns a new block built by the copy constructor, which assigns each of the five
 * members from the source.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GetControlValue : Block
    {
        public override string BlockName { get { return "GetControlValue"; } }

        private string _controlName;
        public string ControlName { get { return _controlName; } set { _controlName = value; } }

        private string _output;
        public string Output { get { return _output; } set { _output = value; } }

        /// <summary>
        /// DataType and DataPath are free-form strings; nothing in this class checks their values.
        /// </summary>
        private string _dataType;
        public string DataType { get { return _dataType; } set { _dataType = value; } }
        private string _dataPath;
        public string DataPath { get { return _dataPath; } set { _dataPath = value; } }

        /// <summary>
        /// Scope is carried over by plain assignment in the copy constructor, alongside the
        /// strings.
        /// </summary>
        private ControlNameScope _scope;
        public ControlNameScope Scope { get => _scope; set => _scope = value; }

        public GetControlValue() : base() { }
        public GetControlValue(GetControlValue getControlValueBlock)
        {
            ControlName = getControlValueBlock.ControlName;
            Output = getControlValueBlock.Output;
            DataType = getControlValueBlock.DataType;
            DataPath = getControlValueBlock.DataPath;
            Scope = getControlValueBlock.Scope;
        }

        public override Block Copy()
        {
            return new GetControlValue(this);
        }
    }
}
