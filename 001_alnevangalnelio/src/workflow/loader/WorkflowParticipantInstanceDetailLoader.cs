/*
 * Converts a WorkflowParticipantInstanceDetail to and from XML. The only content is its
 * Participant, which is handed to one WorkflowParticipantLoader shared by every instance of this
 * loader. Reading and writing mirror each other: both use the Participant name from the nested Xml
 * constants, and a missing element or a null Participant is skipped rather than failing.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowParticipantInstanceDetail Loader.
    /// </summary>
    public class WorkflowParticipantInstanceDetailLoader : LoaderBase<WorkflowParticipantInstanceDetail>
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Built once by the static constructor and shared by all instances, so any state it held
        /// would be shared across every call of every instance.
        /// </summary>
        private static WorkflowParticipantLoader _workflowParticipantLoader;

        #endregion // Readonly & Static Fields


        #region Static Constructor

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the
        /// shared participant loader exists before createFromXml or createXml can run.
        /// </summary>
        static WorkflowParticipantInstanceDetailLoader()
        {
            _workflowParticipantLoader = new WorkflowParticipantLoader();
        }

        #endregion // Static Constructor


        #region Constructors

        public WorkflowParticipantInstanceDetailLoader( ) : base( Xml.WorkflowParticipantInstanceDetail, Xml.WorkflowParticipantInstanceDetails )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement detailXml, WorkflowParticipantInstanceDetail detail )
        {
            var participantXml = detailXml.Element( Xml.Participant );
            if ( participantXml != null )
            {
                detail.Participant = _workflowParticipantLoader.CreateFromXml( participantXml );
            }
        }

        protected override void createXml( WorkflowParticipantInstanceDetail detail, XElement detailXml )
        {
            if ( detail.Participant != null )
            {
                // The element name is passed explicitly so that the child is written as
                // Participant, the name createFromXml looks for.
                detailXml.Add( _workflowParticipantLoader.CreateXml( detail.Participant, Xml.Participant ) );
            }
        }

        #endregion // Methods


        #region Embedded Types

        /// <summary>
        /// Element names for this loader: the singular and plural pair goes to the base
        /// constructor, and Participant names the child element on both read and write.
        /// </summary>
        public static class Xml
        {
            #region Constants

            public const string WorkflowParticipantInstanceDetail = "WorkflowParticipantInstanceDetail";
            public const string WorkflowParticipantInstanceDetails = "WorkflowParticipantInstanceDetails";

            public const string Participant = "Participant";

            #endregion Constants
        }

        #endregion // Embedded Types
    }
}
