/*
 * Converts a WorkflowStepTaskInstanceDetail, a step task together with its active participants, to
 * and from XML. The task goes to a shared WorkflowStepTaskLoader. The participants go, as one list
 * under ActiveParticipants, to a shared WorkflowParticipantInstanceDetailLoader. Both loaders are
 * static and are created once by the static constructor. This loader is itself the shared child of
 * WorkflowStepInstanceDetailLoader.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowStepTaskInstanceDetail Loader.
    /// </summary>
    public class WorkflowStepTaskInstanceDetailLoader : LoaderBase<WorkflowStepTaskInstanceDetail>
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Static and shared by every instance, so a single pair of child loaders serves all reads
        /// and writes.
        /// </summary>
        private static WorkflowStepTaskLoader _workflowStepTaskLoader;
        private static WorkflowParticipantInstanceDetailLoader _workflowParticipantsInstanceDetailLoader;

        #endregion // Readonly & Static Fields


        #region Static Constructor

        /// <summary>
        /// Runs once, before first use of the type, so the shared loaders exist before
        /// createFromXml or createXml needs them.
        /// </summary>
        static WorkflowStepTaskInstanceDetailLoader()
        {
            _workflowStepTaskLoader = new WorkflowStepTaskLoader();

            _workflowParticipantsInstanceDetailLoader = new WorkflowParticipantInstanceDetailLoader();
        }

        #endregion // Static Constructor

        #region Constructors

        public WorkflowStepTaskInstanceDetailLoader( ) : base( Xml.WorkflowStepTaskInstanceDetail, Xml.WorkflowStepTaskInstanceDetails )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement detailXml, WorkflowStepTaskInstanceDetail detail )
        {
            // A missing StepTask child leaves StepTask unassigned.
            var stepTaskXml = detailXml.Element( Xml.StepTask );
            if ( stepTaskXml != null )
            {
                detail.StepTask = _workflowStepTaskLoader.CreateFromXml( stepTaskXml );
            }

            var activeParticipantsXml = detailXml.Element( Xml.ActiveParticipants );
            if ( activeParticipantsXml != null )
            {
                // Participants are appended to the existing ActiveParticipants collection rather
                // than assigned, so items already there are kept; two in XML added to one existing
                // gives three.
                detail.ActiveParticipants.AddRange( _workflowParticipantsInstanceDetailLoader.CreateListFromXml( activeParticipantsXml ) );
            }
        }

        protected override void createXml( WorkflowStepTaskInstanceDetail detail, XElement detailXml )
        {
            if ( detail.StepTask != null )
            {
                detailXml.Add( _workflowStepTaskLoader.CreateXml( detail.StepTask ) );
            }

            // A null or empty list writes no ActiveParticipants element, which on read leaves the
            // collection as it was.
            if ( detail.ActiveParticipants != null && detail.ActiveParticipants.Any() )
            {
                // The list element is named ActiveParticipants explicitly, matching the name
                // createFromXml reads, instead of the participant detail loader's own plural name.
                detailXml.Add( _workflowParticipantsInstanceDetailLoader.CreateListXml( detail.ActiveParticipants, Xml.ActiveParticipants ) );
            }
        }

        #endregion // Methods


        #region Embedded Types

        public static class Xml
        {
            #region Constants

            public const string WorkflowStepTaskInstanceDetail = "WorkflowStepTaskInstanceDetail";
            public const string WorkflowStepTaskInstanceDetails = "WorkflowStepTaskInstanceDetails";

            public const string StepTask = "StepTask";
            public const string ActiveParticipants = "ActiveParticipants";

            #endregion Constants
        }

        #endregion // Embedded Types
    }
}
