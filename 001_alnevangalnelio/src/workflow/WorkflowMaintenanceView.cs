using System;


namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Detailed description of the WorkflowMaintenanceView class
    /// </summary>
    public class WorkflowMaintenanceView
    {
        private String _entityDefName;
        private String _viewName;


        /// <summary>
        /// Gets or sets the name of the <see cref="EntityDef"/> for this instance
        /// </summary>
        public String EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }


        /// <summary>
        /// Gets or sets the name of the maintenance view for this instance.
        /// </summary>
        public String ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }


        public WorkflowMaintenanceView()
        {
        }


        /// <summary>
        /// Both members are strings, so a shallow assignment is a full copy here.
        /// </summary>
        public WorkflowMaintenanceView(WorkflowMaintenanceView workflowMaintenanceView)
        {
            this.EntityDefName = workflowMaintenanceView.EntityDefName;
            this.ViewName = workflowMaintenanceView.ViewName;
        }
    }
}
