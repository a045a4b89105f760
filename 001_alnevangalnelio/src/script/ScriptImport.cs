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
    }
}
