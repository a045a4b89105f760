/*
 * Turns a Command into an ExecuteRequest and wraps it in an ApiServiceRequest carrying the
 * controller's context parameters, plus HTTP headers in one overload. The request goes to the
 * platform service chosen by the command's ServiceType. The callback reduces the service result to
 * this request's execute result, or to an error result, and passes it with the caller's handler to
 * processExecuteResult. The async overloads wrap the callback forms in a TaskCompletionSource.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.command
{
    public class CommandController : ControllerBase
    {
        public CommandController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }
        public CommandController(ControllerSettings settings, ControllerState controllerState, ContextParameterCollection contextParameters) : base(settings, controllerState, contextParameters) { }

        /// <summary>
        /// Executes the command request created from the specified command, and then calls the ExecuteResultHandler when service result is returned back.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="executeResultHandler"></param>
        public void ExecuteCommand(Command command, ExecuteResultHandler executeResultHandler)
        {
            var executeRequest = CommandRequestBuilder.CreateRequest(command);
            // Context parameters come from the controller, not from the command.
            executeRequest.ContextParameters = this.ContextParameters;

            var request = new ApiServiceRequest(Settings.ServiceSettings);
            request.AddExecute(executeRequest);

            IPlatformService platformService = null;
            // Domain, Gateway and Authentication each have their own factory. Authentication also
            // needs the session's current service URI. Any other ServiceType leaves
            // platformService null.
            if (command.ServiceType == ServiceType.Domain)
                platformService = DomainServiceFactory.Create(Settings.ServiceSettings);
            else if (command.ServiceType == ServiceType.Gateway)
                platformService = GatewayServiceFactory.Create(Settings.ServiceSettings);
            else if (command.ServiceType == ServiceType.Authentication)
                platformService = AuthenticationServiceFactory.Create(Settings.ServiceSettings.Session.CurrentServiceUri, Settings.ServiceSettings);

            // With no service, nothing is sent and the handler is not invoked by this method.
            if (platformService != null)
            {
                platformService.ExecuteRequest(request, serviceResult =>
                {
                    // A response with errors is turned into a single ExecuteResult as a whole.
                    // Otherwise the result is looked up by the Id of the ExecuteRequest built
                    // above, which ties the answer to this command.
                    ExecuteResult executeResult =
                        serviceResult.HasErrors ? new ExecuteResult(serviceResult) : serviceResult.FindExecuteById(executeRequest.Id);

                    processExecuteResult(executeResult, executeResultHandler);
                });
            }
        }

        public void ExecuteCommand(Command command, Dictionary<string, string> httpHeaders, ExecuteResultHandler executeResultHandler)
        {
            var executeRequest = CommandRequestBuilder.CreateRequest(command);
            executeRequest.ContextParameters = ContextParameters;

            var request = new ApiServiceRequest(Settings.ServiceSettings);
            request.AddExecute(executeRequest);
            // Headers go on the outer service request, not on the ExecuteRequest.
            request.AddHttpHeaders(httpHeaders);

            IPlatformService platformService = null;
            // This overload has no Authentication branch, so an Authentication command given with
            // headers is not sent.
            if (command.ServiceType == ServiceType.Domain)
                platformService = DomainServiceFactory.Create(Settings.ServiceSettings);
            else if (command.ServiceType == ServiceType.Gateway)
                platformService = GatewayServiceFactory.Create(Settings.ServiceSettings);

            if (platformService != null)
            {
                platformService.ExecuteRequest(request, serviceResult =>
                {
                    ExecuteResult executeResult =
                        serviceResult.HasErrors ? new ExecuteResult(serviceResult) : serviceResult.FindExecuteById(executeRequest.Id);

                    processExecuteResult(executeResult, executeResultHandler);
                });
            }
        }

        /// <summary>
        /// Executes the command request created from the specified command asynchronously and returns the result when service result is returned back.
        /// </summary>
        /// <param name="command">the command that specifies service name, command name, and parameters</param>
        /// <returns>A task of the ExecuteResult which represents the response from service.</returns>
        public Task<ExecuteResult> ExecuteCommandAsync(Command command)
        {
            // TrySetResult tolerates a repeated callback. If the command is not sent, the callback
            // never runs and the returned task stays incomplete.
            var taskResult = new TaskCompletionSource<ExecuteResult>();

            ExecuteCommand(command, result =>
            {
                taskResult.TrySetResult(result);
            });

            return taskResult.Task;
        }

        public Task<ExecuteResult> ExecuteCommandAsync(Command command, Dictionary<string, string> httpHeaders)
        {
            var taskResult = new TaskCompletionSource<ExecuteResult>();

            // Same wrapping with headers. As in the callback overload, an Authentication command
            // is not sent here, so its task stays incomplete.
            ExecuteCommand(command, httpHeaders, result =>
            {
                taskResult.TrySetResult(result);
            });

            return taskResult.Task;
        }
    }
}
