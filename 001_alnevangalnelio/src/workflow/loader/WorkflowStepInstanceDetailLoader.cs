/*
 * Converts a WorkflowStepInstanceDetail, a runtime step together with its active tasks, to and
 * from XML. The step goes to a shared WorkflowStepLoader. The tasks go, as one list under
 * ActiveTasks, to a shared WorkflowStepTaskInstanceDetailLoader, which in turn nests the
 * participant details. Both child loaders are static and are built once, by the static
 * constructor, before any instance is used.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowStepInstanceDetail Loader.
    /// </summary>
    public class WorkflowStepInstanceDetailLoader : LoaderBase<WorkflowStepInstanceDetail>
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Shared by all instances, so these loaders are reused across calls rather than rebuilt
        /// per element as some sibling loaders do.
        /// </summary>
        private static WorkflowStepLoader _workflowStepLoader;
        private static WorkflowStepTaskInstanceDetailLoader _workflowStepTaskInstanceDetailLoader;

        #endregion // Readonly & Static Fields


        #region Static Constructor

        /// <summary>
        /// Runs once, before the first instance or static access, so both shared loaders exist
        /// before any read or write.
        /// </summary>
        static WorkflowStepInstanceDetailLoader()
        {
            _workflowStepLoader = new WorkflowStepLoader();

            _workflowStepTaskInstanceDetailLoader = new WorkflowStepTaskInstanceDetailLoader();
        }

        #endregion // Static Constructor

        #region Constructors

        public WorkflowStepInstanceDetailLoader( ) : base( Xml.WorkflowStepInstanceDetail, Xml.WorkflowStepInstanceDetails )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowStepInstanceDetailXml, WorkflowStepInstanceDetail workflowStepInstanceDetail )
        {
            // Looks for Step, the name WorkflowStepLoader is constructed with.
            var stepXml = workflowStepInstanceDetailXml.Element( Xml.Step );
            if ( stepXml != null )
            {
                workflowStepInstanceDetail.Step = _workflowStepLoader.CreateFromXml( stepXml );
            }

            var activeWorkflowStepTaskInstancesXml = workflowStepInstanceDetailXml.Element( Xml.ActiveTasks );
            if ( activeWorkflowStepTaskInstancesXml != null )
            {
                // Tasks are appended to the existing ActiveTasks collection, not assigned. For
                // example, a detail already holding one task, read from XML with two, ends with
                // three.
                workflowStepInstanceDetail.ActiveTasks.AddRange( _workflowStepTaskInstanceDetailLoader.CreateListFromXml( activeWorkflowStepTaskInstancesXml ) );
            }
        }

        protected override void createXml( WorkflowStepInstanceDetail workflowStepInstanceDetail, XElement workflowStepInstanceDetailXml )
        {
            if ( workflowStepInstanceDetail.Step != null )
            {
                workflowStepInstanceDetailXml.Add( _workflowStepLoader.CreateXml( workflowStepInstanceDetail.Step ) );
            }

            // A null or empty task list writes no ActiveTasks element. On read, that leaves the
            // collection as it already was.
            if ( workflowStepInstanceDetail.ActiveTasks != null && workflowStepInstanceDetail.ActiveTasks.Any() )
            {
                // The list element is named ActiveTasks explicitly, instead of taking the task
                // loader's own plural name, so that it matches what createFromXml looks for.
                workflowStepInstanceDetailXml.Add( _workflowStepTaskInstanceDetailLoader.CreateListXml( workflowStepInstanceDetail.ActiveTasks, Xml.ActiveTasks ) );
            }
        }

        #endregion // Methods


        #region Embedded Types

        public static class Xml
        {
            #region Constants

            public const string WorkflowStepInstanceDetail = "WorkflowStepInstanceDetail";
            public const string WorkflowStepInstanceDetails = "WorkflowStepInstanceDetails";

            public const string Step = "Step";
            public const string ActiveTasks = "ActiveTasks";

            #endregion Constants
        }

        #endregion // Embedded Types
    }
}
