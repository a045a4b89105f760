/*
 * Script block with three strings, Input, Output and Parameter; Copy makes a new block through the
 * copy constructor, which assigns each string from the source.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GetParameterValue : Block
    {
        public override string BlockName { get { return "GetParameterValue"; } }

        private string _input;
        public string Input { get { return _input; } set { _input = value; } }

        private string _output;
        public string Output { get { return _output; } set { _output = value; } }

        private string _parameter;
        public string Parameter { get { return _parameter; } set { _parameter = value; } }

        public GetParameterValue() : base() { }
        /// <summary>
        /// Strings are immutable, so plain assignment is enough to keep the copy independent of the
        /// source.
        /// </summary>
        public GetParameterValue(GetParameterValue getParameterValue)
        {
            Input = getParameterValue.Input;
            Output = getParameterValue.Output;
            Parameter = getParameterValue.Parameter;
        }

        public override Block Copy()
        {
            return new GetParameterValue(this);
        }
    }
}
