/*
 * Converts a WorkflowResult to and from XML: the current step name, queue status, next queue id
 * and error list. The scalar values go through the GetString, GetLong, GetEnum and SetValue
 * helpers. The errors are handed as one list to ErrorMessageLoader under an Errors element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowResult Loader.
    /// </summary>
    public class WorkflowResultLoader : LoaderBase<WorkflowResult>
    {
        #region Constructors

        public WorkflowResultLoader( )
            : base( "WorkflowResult", "WorkflowResults" )
        {
        }


        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowResultXml, WorkflowResult workflowResult )
        {
            workflowResult.CurrentStepName = workflowResultXml.GetString( "CurrentStepName" );

            // WorkflowRequestQueueStatus.Unknown is the fallback given to GetEnum here and the
            // default passed to SetValue on write, so both directions use the same value.
            workflowResult.QueueStatus = workflowResultXml.GetEnum( "QueueStatus", WorkflowRequestQueueStatus.Unknown );

            workflowResult.NextQueueId = workflowResultXml.GetLong( "NextQueueId" );

            var errorsXml = workflowResultXml.Element( "Errors" );
            if ( errorsXml != null )
            {
                var errorLoader = new ErrorMessageLoader();

                // Errors is replaced by a new List only when an Errors element exists.
                workflowResult.Errors = errorLoader.CreateListFromXml( errorsXml ).ToList();
            }
        }

        protected override void createXml( WorkflowResult workflowResult, XElement workflowResultXml )
        {
            workflowResultXml.SetValue( "CurrentStepName", workflowResult.CurrentStepName );

            workflowResultXml.SetValue( "QueueStatus", workflowResult.QueueStatus, WorkflowRequestQueueStatus.Unknown );

            workflowResultXml.SetValue( "NextQueueId", workflowResult.NextQueueId );

            // A null or empty list writes no Errors element. On read, Errors then keeps whatever
            // the WorkflowResult already held.
            if ( workflowResult.Errors != null && workflowResult.Errors.Any( ) )
            {
                var errorLoader = new ErrorMessageLoader();
                workflowResultXml.Add( errorLoader.CreateListXml( workflowResult.Errors, "Errors" ) );
            }
        }

        #endregion // Methods
    }
}
