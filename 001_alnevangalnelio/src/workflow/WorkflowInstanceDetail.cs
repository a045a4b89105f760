using alnevan.galnelio.entity;
using System;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// <para>Detailed description of the WorkflowInstanceDetail class, which is 
    /// used for passing a bunch of different 'helper' objects around which relate
    /// to a particular Alnevan Workflow Instance, namely:</para>
    /// <list>
    /// <item>The <see cref="Entity"/> that is the root entity of the Wokflow Instance.
    /// This is the most important part as the rest of what is in this class simply gives
    /// context to the Workflow Instance's RootEntity.</item>
    /// <item>The name of the MaintenanceView which points to the <see cref="EntityDef"/>
    /// of the RootEntity.</item>
    /// <item>The <see cref="WorkflowDef"/> which defines the <see cref="Workflow"/>.
    /// This is a 'template' of the Workflow Instance.</item>
    /// <item>The <see cref="WorkflowContext"/>, which gives the caller's context.
    /// </item>
    /// <item>A List of <see cref="WorkflowStepInstanceDetail"/> instances, that describe
    /// the active steps in the Workflow Instance.</item>
    /// </list>
    /// </summary>
    public class WorkflowInstanceDetail
    {
        private Entity _rootEntity;
        private String _rootEntityMaintenanceViewName;
        private WorkflowDef _definition;
        private WorkflowContext _context;
        private DateTime _created;
        private List<WorkflowStepInstanceDetail> _activeSteps;


        /// <summary>
        /// Gets or sets the root <see cref="Entity"/> of the Workflow Instance.
        /// This is used to drive tasks, etc.
        /// </summary>
        public Entity RootEntity
        {
            get
            {
                return _rootEntity;
            }

            set
            {
                _rootEntity = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the MaintenanceView of the RootEntity.  This
        /// field will be populated when the Workflow is saved.
        /// </summary>
        public string RootEntityMaintenanceViewName
        {
            get { return _rootEntityMaintenanceViewName; }
            set { _rootEntityMaintenanceViewName = value; }
        }


        /// <summary>
        /// Gets or sets the <see cref="WorkflowDef"/> which is the template for the Workflow.
        /// This is provided in this structure so that the client knows what is defined in the Workflow.
        /// </summary>
        public WorkflowDef Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }
        

        /// <summary>
        /// Gets or sets the <see cref="WorkflowContext"/> that the Workflow was
        /// fetched in.  In most real-life cases, this is simply an echo of the <see cref="WorkflowContext"/>
        /// that came in.
        /// </summary>
        public WorkflowContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// Gets or sets the date that the Workflow Instance was created.
        /// </summary>
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }


        /// <summary>
        /// Gets or sets the list of <see cref="WorkflowStepInstanceDetail"/> that are active for the Workflow.
        /// For each Workflow Instance, there is 1 or possibly more active Workflow Step Instance(s).
        /// </summary>
        public List<WorkflowStepInstanceDetail> ActiveSteps
        {
            get { return _activeSteps; }
            set { _activeSteps = value; }
        }


        /// <summary>
        /// ActiveSteps starts empty; the other members stay null and Created stays at DateTime
        /// default until set.
        /// </summary>
        public WorkflowInstanceDetail()
        {
            this.ActiveSteps = new List<WorkflowStepInstanceDetail>();
        }


        /// <summary>
        /// Deep copy that always copies keys, so the copy keeps the same entity, definition and
        /// context identities as the source.
        /// </summary>
        public WorkflowInstanceDetail(WorkflowInstanceDetail workflowInstanceDetail)
        {
            this.RootEntityMaintenanceViewName = workflowInstanceDetail.RootEntityMaintenanceViewName;

            if (workflowInstanceDetail.RootEntity != null)
                this.RootEntity = new Entity(workflowInstanceDetail.RootEntity, true);

            if (workflowInstanceDetail.Definition != null)
                this.Definition = new WorkflowDef(workflowInstanceDetail.Definition, true);

            if (workflowInstanceDetail.Context != null)
                this.Context = new WorkflowContext(workflowInstanceDetail.Context, true);

            this.Created = workflowInstanceDetail.Created;
            this.ActiveSteps = new List<WorkflowStepInstanceDetail>();

            // The Any check only skips an empty loop; either way ActiveSteps ends up as a new,
            // non-null list.
            if(workflowInstanceDetail.ActiveSteps != null && workflowInstanceDetail.ActiveSteps.Any())
            {
                foreach (WorkflowStepInstanceDetail instanceDetail in workflowInstanceDetail.ActiveSteps)
                {
                    this.ActiveSteps.Add(new WorkflowStepInstanceDetail(instanceDetail));
                }
            }
        }
    }
}
