/*
 * Converts a WorkflowStepTask to and from XML: its entity key, its participant list and its
 * participant mode. The key and participants go to an EntityKeyLoader and a
 * WorkflowParticipantLoader that are static, built once by the static constructor and shared by
 * all instances. The mode is read and written through the GetEnum and SetValue helpers, with
 * WorkflowParticipantMode.Default as the fallback in both directions.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowStepTask Loader.
    /// </summary>
    public class WorkflowStepTaskLoader : LoaderBase<WorkflowStepTask>
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Shared across all instances and calls, created once in the static constructor.
        /// </summary>
        private static WorkflowParticipantLoader _workflowParticipantLoader;
        private static EntityKeyLoader _entityKeyLoader;

        #endregion // Readonly & Static Fields


        #region Static Constructor

        static WorkflowStepTaskLoader()
        {
            _workflowParticipantLoader = new WorkflowParticipantLoader();

            _entityKeyLoader = new EntityKeyLoader();
        }

        #endregion // Static Constructor

        #region Constructors

        public WorkflowStepTaskLoader( ) : base( Xml.WorkflowStepTask, Xml.WorkflowStepTasks )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowStepTaskXml, WorkflowStepTask workflowStepTask )
        {
            // A missing Key child leaves Key unassigned; on write, a null Key produces no element.
            var keyXml = workflowStepTaskXml.Element( Xml.Key );
            if ( keyXml != null )
            {
                workflowStepTask.Key = _entityKeyLoader.CreateFromXml( keyXml );
            }

            var workflowParticipantsXml = workflowStepTaskXml.Element( Xml.Participants );
            if ( workflowParticipantsXml != null )
            {
                // Participants are appended to the existing collection, not assigned, so anything
                // already in Participants is kept alongside the loaded ones.
                workflowStepTask.Participants.AddRange( _workflowParticipantLoader.CreateListFromXml( workflowParticipantsXml ) );
            }

            // Default is the fallback GetEnum is given for the Mode element, the same value
            // createXml passes to SetValue.
            workflowStepTask.ParticipantMode = workflowStepTaskXml.GetEnum( Xml.Mode, WorkflowParticipantMode.Default );
        }

        protected override void createXml( WorkflowStepTask workflowStepTask, XElement workflowStepTaskXml )
        {
            if ( workflowStepTask.Key != null )
            {
                workflowStepTaskXml.Add( _entityKeyLoader.CreateXml( workflowStepTask.Key ) );
            }

            // A null or empty participant list writes no Participants element, so on read the
            // collection is left as it was.
            if ( workflowStepTask.Participants != null && workflowStepTask.Participants.Any() )
            {
                workflowStepTaskXml.Add( _workflowParticipantLoader.CreateListXml( workflowStepTask.Participants, Xml.Participants ) );
            }

            workflowStepTaskXml.SetValue( Xml.Mode, workflowStepTask.ParticipantMode, WorkflowParticipantMode.Default );
        }

        #endregion // Methods


        #region Embedded Types

        /// <summary>
        /// Element names for this loader. Participants is passed explicitly on write so that the
        /// list element matches the name read back.
        /// </summary>
        public static class Xml
        {
            #region Constants

            public const string WorkflowStepTask = "WorkflowStepTask";
            public const string WorkflowStepTasks = "WorkflowStepTasks";

            public const string Key = "Key";
            public const string Participants = "Participants";
            public const string Mode = "Mode";

            #endregion Constants
        }

        #endregion // Embedded Types
    }
}
