/*
 * Asks the platform's permission feature whether access to an app, or to one operation of an app,
 * is granted in a given partition. Each method builds a Command with named parameters and runs it
 * through a new CommandController made from this controller's Settings and State. The reply is
 * wrapped in a DataResult<bool> and handed, with the caller's handler, to processDataResult. The
 * answer arrives through dataResultHandler, not through a return value.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.permission
{
    public class PermissionController : ControllerBase
    {
        public PermissionController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }
        /// <summary>
        /// The reply value is parsed with bool.TryParse only when the command completed without
        /// errors; after an error, or a value that does not parse such as "yes", Result is not set
        /// here, yet processDataResult is still called. PartitionId is sent as its decimal string,
        /// while strictDomainAdminPermissions is passed as a bool.
        /// </summary>
        public void HasAppOperationPermission(long partitionId, string appName, string operationName, DataResultHandler<bool> dataResultHandler, bool strictDomainAdminPermissions = false)
        {
            var command = new Command(PlatformFeature.Permission, PermissionCommand.HasAppOperationPermission);
            command.AddParameter("PartitionId", partitionId.ToString());
            command.AddParameter("AppName", appName);
            command.AddParameter("OperationName", operationName);
            command.AddParameter("StrictDomainAdminPermissions", strictDomainAdminPermissions);

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<bool>(executeResult);

                if (dataResult.CompletedWithoutErrors && bool.TryParse(executeResult.ResultXml.Value, out var hasAppOperationPermission))
                {
                    dataResult.Result = hasAppOperationPermission;
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Same flow as HasAppOperationPermission, but without an operation name or strict flag, so
        /// the question is about the app as a whole.
        /// </summary>
        public void HasAppPermission(long partitionId, string appName, DataResultHandler<bool> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Permission, PermissionCommand.HasAppPermission);
            command.AddParameter("PartitionId", partitionId.ToString());
            command.AddParameter("AppName", appName);

            var controller = new CommandController(Settings, State);

            controller.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<bool>(executeResult);

                if (dataResult.CompletedWithoutErrors && bool.TryParse(executeResult.ResultXml.Value, out var hasAppOperationPermission))
                {
                    dataResult.Result = hasAppOperationPermission;
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
