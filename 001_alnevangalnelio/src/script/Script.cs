/*
 * Describes a script resource: its body text, timeout, debug and prepend flags, and a list of
 * imports, loaded through ScriptLoader as its Loader attribute names. The copy constructor hands
 * the source to the AppResourceBase copy and then copies the script's own values.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;

namespace alnevan.galnelio.script
{
    [Loader(typeof (ScriptLoader))]
    public class Script : AppResourceBase
    {
        private string _body;
        private int _timeout;
        private List<ScriptImport> _imports;
        private bool _debug;
        private bool _prependContent;

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        public List<ScriptImport> Imports
        {
            get { return _imports; }
            set { _imports = value; }
        }
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }
        public bool PrependContent
        {
            get { return _prependContent; }
            set { _prependContent = value; }
        }

        public Script()
        {
            Imports = new List<ScriptImport>();
        }

        /// <summary>
        /// Imports are copied deeply, one new ScriptImport per entry, so editing an import in the
        /// copy leaves the source alone. A null Imports list in the source gives an empty list,
        /// never null.
        /// </summary>
        public Script(Script script) 
            : base(script)
        {
            Body = script.Body;
            Debug = script.Debug;
            PrependContent = script.PrependContent;
            Timeout = script.Timeout;
            Imports = new List<ScriptImport>();
            if (script.Imports != null)
            {
                foreach (var import in script.Imports)
                {
                    Imports.Add(new ScriptImport(import));
                }
            }
        }
    }
}
