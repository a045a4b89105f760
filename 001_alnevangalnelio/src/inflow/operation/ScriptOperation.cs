/*
 * Names a script for an operation. Copy builds a new ScriptOperation that takes the base fields
 * and ScriptName from the original; the default constructor leaves ScriptName null.
 */
namespace alnevan.galnelio.inflow.operation
{
    public class ScriptOperation : Operation
    {
        #region constructor/destructor

        public ScriptOperation()
        {

        }

        public ScriptOperation(ScriptOperation scriptOperation) :
            base(scriptOperation)
        {
            ScriptName = scriptOperation.ScriptName;
        }

        #endregion

        #region public methods

        public override Operation Copy()
        {
            return new ScriptOperation(this);
        }

        #endregion

        #region public fields

        public string ScriptName // script name
        {
            get;
            set;
        }

        #endregion
    }
}
