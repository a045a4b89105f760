/*
 * Holds a script's name, body text, debug flag, timeout and a list of named positions, each an
 * offset and a length; ScriptRunner takes the body, debug flag and timeout from it.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.script
{
    public class CompiledScript
    {
        private string _name;
        private string _body;
        private bool _debug;
        private int _timeout;
        private List<CompiledScriptPosition> _positions;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        public List<CompiledScriptPosition> Positions
        {
            get { return _positions; }
            set { _positions = value; }
        }

        public CompiledScript()
        {
            // Starts with an empty positions list, so callers can add entries without a null
            // check.
            Positions = new List<CompiledScriptPosition>();
        }

        /// <summary>
        /// Copies each value, but Positions receives the same list object, so adding or removing a
        /// position through the copy also changes the source.
        /// </summary>
        public CompiledScript(CompiledScript compiledScript)
        {
            Name = compiledScript.Name;
            Body = compiledScript.Body;
            Debug = compiledScript.Debug;
            Timeout = compiledScript.Timeout;
            Positions = compiledScript.Positions;
        }
    }
}
