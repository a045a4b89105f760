using alnevan.galnelio.parameter;

namespace alnevan.galnelio.scheduling.executescript
{
    /// <summary>
    /// SCheduled item used to setup running of a script
    /// </summary>
    public class ExecuteScriptScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Scheduled item that runs a named script with a parameter collection.
        /// </summary>
        private string _scriptName;
        /// <summary>
        /// Script Name
        /// </summary>
        public string ScriptName
        {
            get { return _scriptName; }
            set { _scriptName = value; }
        }

        private ParameterCollection _parameters;
        /// <summary>
        /// Parameter Collection associated to the script
        /// </summary>
        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ExecuteScriptScheduledItem()
        {
            // Starts with an empty collection so Parameters is non-null unless later set to null.
            Parameters = new ParameterCollection();
            EntityDef = executescript.ExecuteScriptEntityDef.ExecuteScriptScheduledItem;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="executeScriptScheduledItem"></param>
        /// <param name="copyKeys"></param>
        public ExecuteScriptScheduledItem(ExecuteScriptScheduledItem executeScriptScheduledItem, bool copyKeys) :
            base(executeScriptScheduledItem, copyKeys)
        {
            ScriptName = executeScriptScheduledItem.ScriptName;
            // Each parameter is copied through its copy constructor, so the copy's collection is
            // separate from the source's.
            Parameters = new ParameterCollection();
            // A null source collection yields an empty collection, not null.
            if (executeScriptScheduledItem.Parameters != null)
            {
                foreach (Parameter parameter in executeScriptScheduledItem.Parameters)
                {
                    Parameters.Add(new Parameter(parameter));
                }
            }
        }
    }
}
