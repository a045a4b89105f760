/*
 * Records an entity definition name, a workflow definition name and a workflow action to execute
 * as three string properties. A copy constructor copies all three.
 */
namespace alnevan.galnelio.configuration
{
    public class DefaultEntityDefWorkflow
    {
         private DefaultEntityDefWorkflow defaultEntityDefWorkflow;
        private string _entityDefName;
        private string _workflowDefName;
        private string _workflowActionToExecute;

        #region " Constructors "
        public DefaultEntityDefWorkflow() { }

        /// <summary>
        /// The copy takes only the three strings, so it shares nothing mutable with the source. A
        /// null argument throws when its first property is read.
        /// </summary>
        public DefaultEntityDefWorkflow(DefaultEntityDefWorkflow defaultEntityDefWorkflow) 
        {
            this.EntityDefName = defaultEntityDefWorkflow.EntityDefName;
            this.WorkflowDefName = defaultEntityDefWorkflow.WorkflowDefName;
            this.WorkflowActionToExecute = defaultEntityDefWorkflow.WorkflowActionToExecute;
        }
        #endregion

        #region " Accessors "

        /// <summary>
        /// Setting any of the three properties does not check the value, so null and empty strings
        /// are stored as given.
        /// </summary>
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public string WorkflowDefName
        {
            get { return _workflowDefName; }
            set { _workflowDefName = value; }

        }

        public string WorkflowActionToExecute
        {
            get { return _workflowActionToExecute; }
            set { _workflowActionToExecute = value; }
        }


        #endregion
    }
}
