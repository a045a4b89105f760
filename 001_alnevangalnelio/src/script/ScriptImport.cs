namespace alnevan.galnelio.script
{
    /// <summary>
    /// A reference to another script, held by Ref.
    /// </summary>
    public class ScriptImport
    {
        private string _ref;
        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public ScriptImport()
        {
        }

        public ScriptImport(ScriptImport scriptImport)
        {
            Ref = scriptImport.Ref;
        }

        /// <summary>
        /// Element and attribute names of a script import in an app's ScriptImports.
        /// </summary>
        public static class XName
        {
            public const string Import = "Import";
            public const string Ref = "Ref";
        }
    }
}
