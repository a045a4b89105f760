/*
 * Builds export commands for the platform's Export feature and passes them to a CommandController,
 * either for a named data source or for a named document. Both methods fill a Command with the
 * partition, lookup, temp-file, culture and contact/company filter parameters. They add the
 * serialized parameter collection only when it has entries. They then pass a callback that sends
 * the command result through the inherited processExecuteResult to the caller's resultHandler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.service;
using ExecuteResultHandler = alnevan.galnelio.service.execute.ExecuteResultHandler;

namespace alnevan.galnelio.export
{
    public class ExportController : controller.ControllerBase
    {
        public ExportController(controller.ControllerSettings settings, controller.ControllerState controllerState) :
            base(settings, controllerState) { }

        public void Export(bool exportToTempFile, string dataSource, long partitionId,
            bool includeLookups,
            ParameterCollection parameters, ExecuteResultHandler resultHandler,
            string userOsCultureCode,
            bool includeReferencedContactsAndCompaniesOnly = false)
        {
            Command command = new Command(PlatformFeature.Export, ExportCommand.Export);
            // The data source name is XML-encoded before it goes into the command, while
            // ExportDocument passes the document name unchanged.
            command.AddParameter("DataSource", StringHelper.XmlEncode(dataSource));
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("IncludeLookups", includeLookups);
            // Unlike the other flags, this one is sent as the text from bool.ToString, so true
            // arrives as "True".
            command.AddParameter("ExportToTempFile", exportToTempFile.ToString());
            command.AddParameter("UserOsCultureCode", userOsCultureCode);
            command.AddParameter("IncludeReferencedContactsAndCompaniesOnly", includeReferencedContactsAndCompaniesOnly);
            // A null or empty collection adds no Parameters entry at all, not an empty string.
            if (parameters != null && parameters.Count > 0)
            {
                command.AddParameter("Parameters", ParameterHelper.CreateParameterString(parameters));
            }

            // Each call builds a new CommandController over this controller's Settings and State.
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (commandResult => 
            {
                processExecuteResult(commandResult, resultHandler);
            }));
        }

        public void ExportDocument(bool exportToTempFile, string documentName, long partitionId, bool includeLookups,
            ParameterCollection parameters, ExecuteResultHandler resultHandler, string userOsCultureCode,
            bool includeReferencedContactsAndCompaniesOnly = false)
        {
            // Uses the same parameter set as Export, except that the target goes under the
            // Document key instead of DataSource.
            Command command = new Command(PlatformFeature.Export, ExportCommand.Export);
            command.AddParameter("Document", documentName);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("IncludeLookups", includeLookups);
            command.AddParameter("ExportToTempFile", exportToTempFile.ToString());
            command.AddParameter("UserOsCultureCode", userOsCultureCode);
            command.AddParameter("IncludeReferencedContactsAndCompaniesOnly", includeReferencedContactsAndCompaniesOnly);
            if (parameters != null && parameters.Count > 0)
            {
                command.AddParameter("Parameters", ParameterHelper.CreateParameterString(parameters));
            }

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (commandResult =>
            {
                processExecuteResult(commandResult, resultHandler);
            }));
        }
    }
}
