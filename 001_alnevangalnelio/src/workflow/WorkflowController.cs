using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.workflow.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Controller for work with Workflows.
    /// </summary>
    /// <example>
    /// We can initialize controller like this:
    /// <code>
    /// WorkflowController controller = new WorkflowController(DataObjectFactory.SetControllerSettings(), DataObjectFactory.SetControllerState());
    /// </code>
    /// </example>
    public class WorkflowController : ControllerBase
    {
        #region Private fields

        /// <summary>
        /// One loader is shared by every controller instance. The static constructor creates it
        /// once, before first use.
        /// </summary>
        static WorkflowInstanceDetailLoader _workflowInstanceDetailLoader;

        #endregion

        #region Constructors

        /// <summary>
        /// Static initialization
        /// </summary>
        static WorkflowController()
        {
            _workflowInstanceDetailLoader = new WorkflowInstanceDetailLoader();
        }

        /// <summary>
        /// Initializer of the controller for Workflow services.
        /// </summary>
        public WorkflowController(ControllerSettings settings, ControllerState state)
            : base(settings, state)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get list of work flow.
        /// </summary>
        /// <param name="entityId">Id of the entity whose workflow details are requested</param>
        /// <param name="resultHandler">.NET delegate to handle asynchronous operation result</param>
        public void GetWorkflowInstanceDetail(long entityId, DataResultHandler<List<WorkflowInstanceDetail>> resultHandler)
        {
            // Asks for the process details of one record. The handler receives the list parsed
            // from the reply, or the failed result with no list.
            var _command = new Command(PlatformFeature.Workflow, WorkflowCommand.GetWorkflowInstanceDetail);

            _command.AddParameter("EntityId", entityId);

            var commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand(_command, executeResult =>
            {
                var dataResult = new DataResult<List<WorkflowInstanceDetail>>(executeResult);

                // XML is parsed only when the command succeeded; on errors Result stays unset and
                // the handler still runs.
                if (dataResult.CompletedWithoutErrors)
                {
                    var element = executeResult.ResultXml;

                    // Reads the "WorkflowInstanceDetails" child of the reply. If that child is
                    // missing, Element returns null, and what happens next depends on the loader.
                    dataResult.Result = _workflowInstanceDetailLoader.CreateListFromXml(element.Element("WorkflowInstanceDetails")).ToList();
                }

                processDataResult(dataResult, resultHandler);
            }
              );
        }

        /// <summary>
        /// Carries out the named action on the record's process. The reply holds no data, only
        /// success or errors, and these are passed to resultHandler.
        /// </summary>
        public void ExecuteAction(long entityId, string actionName, ResultHandler resultHandler)
        {
            var _command = new Command(PlatformFeature.Workflow, WorkflowCommand.ExecuteAction);

            _command.AddParameter("EntityId", entityId);

            _command.AddParameter("WorkflowAction", actionName);

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(_command, executeResult =>
            {
                var result = new Result(executeResult);

                processResult(result, resultHandler);
            }
            );
        }

        #endregion
    }
}
