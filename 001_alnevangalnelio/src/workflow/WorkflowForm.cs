using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using alnevan.galnelio.loader;
using alnevan.galnelio.workflow.loader;
using System.Collections.Generic;


namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// This is a helper object for an <see cref="IBindable"/> control used in an ASP.NET web application.
    /// It holds everything that one would need to allow a user to view and
    /// interact with the data associated with a particular Process Step of a
    /// Alnevan Workflow Instance.
    /// <para>For example, after starting a Workflow a WorkflowForm would
    /// be fetched for the initial Step in the Workflow.</para>
    /// <para>The user would then be presented with the form in order to enrich
    /// the Workflow Instance.</para>
    /// </summary>
    [Loader(typeof(WorkflowFormLoader))]
    public class WorkflowForm : AppResourceBase
    {
        
        #region Public Properties

        /// <summary>
        /// A null or empty View selects the default layout, so an unset form still renders.
        /// </summary>
        private string _view;

        /// <summary>
        /// Gets or sets the name of an <see cref="IView"/> which one would want to use
        /// to interact with the data held in Workflow. Currently nulling this, setting it 
        /// to "" or not setting this will cause the default view (ENTITY.LAYOUT) to be rendered
        /// </summary>
        public string View
        {
            get 
            { 
                return _view; 
            }

            set 
            { 
                _view = value; 
            }
        }

        private Entity _data;

        /// <summary>
        /// From the <see cref="Workflow"/>, the root <see cref="Entity"/> used to provide information in a <see cref="IView"/>
        /// </summary>
        public Entity Data
        {
            get 
            { 
                return _data;
            }

            set 
            {
                _data = value; 
            }
        }

        private List<ViewResult> _viewResults;

        /// <summary>
        /// The result of performing a get on an <see cref="IView"/> object specified in <see cref="View"/>
        /// </summary>
        public List<ViewResult> ViewResults
        {
            get 
            { 
                return _viewResults; 
            }

            set 
            { 
                _viewResults = value; 
            }
        }


        private List<EntityDef> _entityDefs;

        /// <summary>
        /// Gets or sets the list of the <see cref="EntityDef"/>s, if any, used in a form.
        /// </summary>
        public List<EntityDef> EntityDefs
        {
            get 
            { 
                return _entityDefs; 
            }

            set 
            { 
                _entityDefs = value; 
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Intializes a new instance of <see cref="WorkflowForm"/>
        /// </summary>
        public WorkflowForm()
        {
        }

        /// <summary>
        /// Deep copy initializer.
        /// </summary>
        /// <param name="workflowForm"></param>
        /// <param name="copyKeys"></param>
        public WorkflowForm(WorkflowForm workflowForm, bool copyKeys)
        {
            this.View = workflowForm.View;

            if (workflowForm.Data != null)
            {
                // copyKeys applies only to the Entity; view results and entity definitions are
                // copied without it.
                this.Data = new Entity(workflowForm.Data, copyKeys);
            }

            if (workflowForm.ViewResults != null)
            {
                this.ViewResults = new List<ViewResult>();
                foreach (ViewResult obj in workflowForm.ViewResults)
                    ViewResults.Add(new ViewResult(obj));
            }

            if (workflowForm.EntityDefs != null)
            {
                this.EntityDefs = new List<EntityDef>();
                foreach (EntityDef obj in workflowForm.EntityDefs)
                    EntityDefs.Add(new EntityDef(obj));
            }
        }

        #endregion

        /// <summary>
        /// Element and attribute names that WorkflowFormLoader reads and writes.
        /// </summary>
        public static class Xml
        {
            public const string Data = "Data";
            public const string Entity = "Entity";
            public const string EntityDefs = "EntityDefs";
            public const string View = "View";
            public const string ViewResults = "ViewResults";
            public const string WorkflowForm = "WorkflowForm";
            public const string WorkflowForms = "WorkflowForms";
        }
    }
}
