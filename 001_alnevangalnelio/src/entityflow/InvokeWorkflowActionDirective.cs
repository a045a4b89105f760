using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Call another Document Flow Action
    /// </summary>
    [Bindable(true)]
    public class InvokeWorkflowActionDirective : EntityFlowActionDirective
    {
        #region Names
        /// <summary>
        /// All tags associated with the InvokeWorkflowAction
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Tag that represents the InvokeWorkFlow command
            /// </summary>
            public const string InvokeWorkflow = "InvokeWorkflow";
            /// <summary>
            /// Tag that represents the Action Name
            /// </summary>
            public const string ActionName = "ActionName";
        }
        #endregion

        #region Construction

        /// <summary>
        /// The new directive is tagged "InvokeWorkflow".
        /// </summary>
        public InvokeWorkflowActionDirective() : base(Names.InvokeWorkflow)
        {
        }

        /// <summary>
        /// Wraps an existing property tree, such as one built during loading.
        /// </summary>
        public InvokeWorkflowActionDirective(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region ActionName
        /// <summary>
        /// Gets the name of the Workflow to execute.
        /// </summary>
        /// <returns>Workflow action name</returns>
        [Bindable(true)]
        public string ActionName()
        {
            // The name of the workflow action to invoke, stored under "ActionName".
            return Properties.String(Names.ActionName);
        }

        /// <summary>
        /// Sets the name of the Workflow to execute
        /// </summary>
        /// <param name="actionName">Workflow action name</param>
        /// <returns>This instance for fluent setter.</returns>
        public InvokeWorkflowActionDirective ActionName(string actionName)
        {
            Properties.String(Names.ActionName, actionName);
            return this;
        }
        #endregion
    }
}
