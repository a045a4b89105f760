/*
 * Asks an authentication server whether a given app host version is current. IsCurrentVersion
 * builds an ExecuteRequest named "AppHost.IsCurrentVersion" that carries the key and version. It
 * sends that request in an ApiServiceRequest through a service from AuthenticationServiceFactory,
 * using a session with an empty token and asynchronous settings. In the callback it finds the
 * execute's own result by id, loads an AppHost from the result XML and hands a DataResult to the
 * caller's handler.
 */
using alnevan.galnelio.apphost.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.session;

namespace alnevan.galnelio.apphost
{
    public class AppHostController : ControllerBase
    {
        public AppHostController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
        }

		/// <summary>
		/// The method is static, so it needs no controller instance. The handler is called once,
		/// from the service callback, and its Result is set only when both the whole request and
		/// this execute finished without errors.
		/// </summary>
		public static void IsCurrentVersion(string authServer, string appHostKey, string appHostVersion, DataResultHandler<AppHost> dataResultHandler)
		{
            // Create command
            Command command = new Command(PlatformFeature.AppHost, AppHostCommand.IsCurrentVersion);
            command.ServiceType = ServiceType.Gateway;
            command.AddParameter("AppHostKey", appHostKey);
            command.AddParameter("AppHostVersion", appHostVersion);

            // Convert the command to execute
            var execute = new ExecuteRequest()
            {
                CommandName = "AppHost.IsCurrentVersion",
            };

            execute.Parameters.SetParameterValue("AppHostKey", appHostKey);
            execute.Parameters.SetParameterValue("AppHostVersion", appHostVersion);

            // Create service settings
            var session = new Session { SessionToken = string.Empty };
            // The session wraps an empty SessionToken, and null is passed for the other two
            // SessionInstance arguments.
            var sessionInstance = new SessionInstance(session, null, null);
            var serviceSettings = new ServiceSettings(sessionInstance, ThreadingType.Asynchronous, null, Service.DefaultTimeout);

            // Create a service request for the command
            var serviceRequest = new ApiServiceRequest(serviceSettings);
            serviceRequest.AddExecute(execute);

            // Call authentication server
            var service = AuthenticationServiceFactory.Create(authServer, serviceSettings);

            service.ExecuteRequest(serviceRequest, result =>
            {
                // Starts from the outer result, so a failed request still reaches the handler
                // carrying that result's errors.
                var dataResult = new DataResult<AppHost>(result);

                if (result.CompletedWithoutErrors)
                {
                    // Get the result for the request
                    var executeResult = result.FindExecuteById(execute.Id);
                    // Replaced with the execute's own result, so errors reported from here on are
                    // those of this command.
                    dataResult = new DataResult<AppHost>(executeResult);

                    if (!executeResult.HasErrors)
                    {
                        // Expects an AppHost element directly under the execute's ResultXml.
                        var appHostXml = executeResult.ResultXml.Element(AppHostXml.AppHost);
                        var loader = new AppHostLoader();
                        var appHost = loader.CreateFromXml(appHostXml);
                        dataResult.Result = appHost;
                    }
                }

                dataResultHandler(dataResult);
            });
        }
    }
}
