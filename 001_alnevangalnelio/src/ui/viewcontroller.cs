/*
 * Turns app-view and entity-view requests into named commands, runs each one through a new
 * CommandController built from this controller's settings, state and context parameters, and
 * parses the result. Both public methods put the caller's own parameters into the command first,
 * then the fixed named ones, and then hand the command and its ExecuteResult to processViewResult.
 * That method wraps the outcome in a DataResult and, only when the command completed without
 * errors, loads a ViewResult from the ViewResult XML element. For two message-create views it also
 * cascades the view's DomainShareId into the control tree before the base class processes the
 * result.
 */
using System.Threading.Tasks;
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui
{
    public class ViewController : ControllerBase
    {
        #region constructors

        public ViewController(ControllerSettings settings,
                              ControllerState controllerState,
                              ContextParameterCollection contextParameters)
            : base(settings, controllerState, contextParameters)
        {
        }
        #endregion

        #region public

        /// <summary>
        /// Sends an AppView.Get command. The request's PartitionKey must be non-null, because its
        /// Id is read directly.
        /// </summary>
        public async Task<DataResult<ViewResult>> GetAppViewAsync(AppViewRequest appViewRequest)
        {
            Command command = new Command("AppView.Get");
            if (appViewRequest.Parameters != null)
            {
                // Parameters from the request are added before the fixed ones below, in the
                // request's order.
                foreach (Parameter parameter in appViewRequest.Parameters)
                {
                    command.AddParameter(parameter.Name, parameter.Value);
                }
            }

            command.AddParameter("AppViewName", appViewRequest.ViewName);
            command.AddParameter("PartitionId", appViewRequest.PartitionKey.Id.ToString());
            command.AddParameter("EntityDefName", appViewRequest.EntityDefName);
            command.AddParameter("EntityId", appViewRequest.EntityId);
            command.AddParameter("DomainKey", appViewRequest.DomainKey);
            // WorkflowName is added only when it is non-null and non-empty; otherwise the command
            // has no WorkflowName parameter at all.
            if (!string.IsNullOrEmpty(appViewRequest.WorkflowName))
            {
                command.AddParameter("WorkflowName", appViewRequest.WorkflowName);
            }

            // A new CommandController is made for each call from the same settings, state and
            // context parameters that this controller holds.
            CommandController commandController = new CommandController(Settings, State, ContextParameters);
            ExecuteResult executeResult = await commandController.ExecuteCommandAsync(command);
            return processViewResult(command, executeResult);
        }

        /// <summary>
        /// Sends an AppView.GetEntityView command; both EntityKey and PartitionKey must be
        /// non-null, because their members are read directly.
        /// </summary>
        public async Task<DataResult<ViewResult>> GetEntityViewAsync(EntityViewRequest entityViewRequest)
        {
            Command command = new Command("AppView.GetEntityView");
            if (entityViewRequest.Parameters != null)
            {
                foreach (Parameter parameter in entityViewRequest.Parameters)
                {
                    command.AddParameter(parameter.Name, parameter.Value);
                }
            }

            command.AddParameter("EntityDefName", entityViewRequest.EntityDefName);
            command.AddParameter("EntityPartitionId", entityViewRequest.EntityKey.PartitionId);
            command.AddParameter("EntityId", entityViewRequest.EntityKey.Id.ToString());
            command.AddParameter("EntityView", entityViewRequest.EntityView);
            command.AddParameter("PartitionId", entityViewRequest.PartitionKey.Id.ToString());
            command.AddParameter("EntityReferenceKey", entityViewRequest.EntityReferenceKey);
            command.AddParameter("DisableActions", entityViewRequest.DisableActions);
            if (!string.IsNullOrEmpty(entityViewRequest.WorkflowName))
            {
                command.AddParameter("WorkflowName", entityViewRequest.WorkflowName);
            }

            // The task id is nullable; it goes into the command as a string only when it has a
            // value.
            if (entityViewRequest.AlnevanPersonTaskId != null)
            {
                command.AddParameter("AlnevanPersonTaskId", entityViewRequest.AlnevanPersonTaskId.Value.ToString());
            }

            CommandController commandController = new CommandController(Settings, State, ContextParameters);
            ExecuteResult executeResult = await commandController.ExecuteCommandAsync(command);
            return processViewResult(command, executeResult);
        }
        #endregion

        #region private

        /// <summary>
        /// The command is passed in so its AppViewName parameter can decide whether the share id is
        /// cascaded.
        /// </summary>
        private DataResult<ViewResult> processViewResult(Command command, ExecuteResult executeResult)
        {
            // The DataResult is built from the execute result before anything is parsed, so on a
            // failed command the caller still gets a result object, with Result left unset.
            DataResult<ViewResult> commandResult = new DataResult<ViewResult>(executeResult);

            if (commandResult.CompletedWithoutErrors)
            {
                //HACK:  passing up the results for mobile platform so that we identify the Domain
                XElement xmlViewResult = executeResult.ResultXml.Element(XName.Get("ViewResult"));
                ViewResultLoader viewResultLoader = new ViewResultLoader();
                // The parsed result is stored only after CreateFromXml returns.
                ViewResult viewResult = viewResultLoader.CreateFromXml(xmlViewResult);
                commandResult.Result = viewResult;

                if (command.Parameters["AppViewName"] == "alnevan_MessageManager.MessageCreateView" ||
                    command.Parameters["AppViewName"] == "alnevan_MessageManager.MessageCreateViewNoAttachments")
                {
                    // The cascade runs only when the loaded view has a non-empty DomainShareId,
                    // and it starts at each top-level control.
                    if (!string.IsNullOrEmpty(viewResult.View.DomainShareId))
                    {
                        foreach (Control childControl in viewResult.View.Controls)
                        {
                            propagateDomainShareId(viewResult.View.DomainShareId, childControl);
                        }
                    }
                }
            }

            // Runs whether the command succeeded or not, after Result has been set on success; the
            // second argument is null.
            base.processDataResult<ViewResult>(commandResult, null);

            return commandResult;
        }

        // HACK:  cascading DomainShare.Id to any child controls that don't have their own Id
        private void propagateDomainShareId(string domainShareId, Control control)
        {
            // The recursion stops at the first control that already has a share id, and that
            // control's whole subtree is skipped. Example: parent A has none, its child B has "x",
            // and B's child C has none; A gets the shared id, B keeps "x", and C stays empty
            // because it is never reached.
            if (!string.IsNullOrEmpty(control.DomainShareId))
            {
                return;
            }
            control.DomainShareId = domainShareId;
            // Each control's Controls list is iterated without a null check, so every control in
            // the tree must have a non-null list.
            foreach (Control childControl in control.Controls)
            {
                propagateDomainShareId(domainShareId, childControl);
            }
        }
        #endregion
    }
}
