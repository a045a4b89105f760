/*
 * Describes a named span of text by its start offset and length, with a copy constructor that
 * duplicates all three values.
 */
namespace alnevan.galnelio.script
{
    public class CompiledScriptPosition
    {
        private string _name;
        private int _offset;
        private int _length;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public CompiledScriptPosition()
        {
        }

        /// <summary>
        /// All three members are strings or ints, so later changes to the copy's values never reach
        /// the source.
        /// </summary>
        public CompiledScriptPosition(CompiledScriptPosition compiledScriptPosition)
        {
            Name = compiledScriptPosition.Name;
            Offset = compiledScriptPosition.Offset;
            Length = compiledScriptPosition.Length;
        }
    }
}
