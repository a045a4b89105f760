/*
 * Serialises a WorkflowRequest: a queue id plus optional WorkflowContext and WorkflowForm
 * children. The context is handled by a new WorkflowContextLoader on each call. The form loader
 * needs the session this loader was built with, so each WorkflowFormLoader is created with
 * Session.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowRequest Loader.
    /// </summary>
    public class WorkflowRequestLoader : LoaderBase<WorkflowRequest>
    {
        #region Constructors

        /// <summary>
        /// The session is handed to the base so that Session is available later, when the form
        /// loaders are built.
        /// </summary>
        public WorkflowRequestLoader( SessionInstance session )
            : base( "WorkflowRequest", "WorkflowRequests", session )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowRequestXml, WorkflowRequest workflowRequest )
        {
            // QueueId is read through GetLong and always written through SetValue under the same
            // name.
            workflowRequest.QueueId = workflowRequestXml.GetLong( "QueueId" );

            var contextXml = workflowRequestXml.Element( "WorkflowContext" );
            if ( contextXml != null )
            {
                workflowRequest.WorkflowContext = new WorkflowContextLoader().CreateFromXml( contextXml );
            }

            // A missing WorkflowContext or WorkflowForm child leaves that property unassigned; on
            // write, a null property produces no child.
            var formXml = workflowRequestXml.Element( "WorkflowForm" );
            if ( formXml != null )
            {
                workflowRequest.WorkflowForm = new WorkflowFormLoader( Session ).CreateFromXml( formXml );
            }
        }

        protected override void createXml( WorkflowRequest workflowRequest, XElement workflowRequestXml )
        {
            workflowRequestXml.SetValue( "QueueId", workflowRequest.QueueId );

            if ( workflowRequest.WorkflowContext != null )
            {
                workflowRequestXml.Add( new WorkflowContextLoader().CreateXml( workflowRequest.WorkflowContext ) );
            }

            if ( workflowRequest.WorkflowForm != null )
            {
                workflowRequestXml.Add( new WorkflowFormLoader( Session ).CreateXml( workflowRequest.WorkflowForm ) );
            }
        }

        #endregion // Methods
    }
}
