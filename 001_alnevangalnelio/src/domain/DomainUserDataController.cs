/*
 * Reads, saves and removes per-application XML data items, each identified by an app name and a
 * data key. Each call builds one DomainUserData command, runs it through a new CommandController,
 * and hands the outcome to the caller's handler through the base class's result processing. Get
 * wraps the first returned XML element in a DomainUserData. Save and Remove report only success or
 * failure.
 */
using System.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
    public class DomainUserDataController : ControllerBase
    {
        public DomainUserDataController(ControllerSettings settings, ControllerState controllerState) : base(settings,
            controllerState)
        {
        }

        public void Get(string appName, string dataKey, DataResultHandler<DomainUserData> dataResultHandler)
        {
            var command = new Command(PlatformFeature.DomainUserData, DomainUserDataCommand.Get);
            command.AddParameter("AppName", appName);
            command.AddParameter("DataKey", dataKey);

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, commandResult =>
            {
                var commandDataResult = new DataResult<DomainUserData>(commandResult);
                // When the command fails or returns no child element, Result stays unset. The
                // handler is still called below, so callers must check both the errors and a null
                // Result.
                if (commandDataResult.CompletedWithoutErrors)
                {
                    var userDataXml = commandResult.ResultXml.Elements().FirstOrDefault();
                    if (userDataXml != null)
                    {
                        var userData = new DomainUserData
                        {
                            DataKey = dataKey, DataXml = userDataXml
                        };
                        commandDataResult.Result = userData;
                    }
                }

                processDataResult(commandDataResult, dataResultHandler);
            });
        }

        public void Save(string appName, string dataKey, System.Xml.Linq.XElement dataXml,
            ExecuteResultHandler executeResultHandler)
        {
            var command = new Command(PlatformFeature.DomainUserData, DomainUserDataCommand.Save);
            command.AddParameter("AppName", appName);
            command.AddParameter("DataKey", dataKey);
            // The element is serialized to text and XML-encoded before sending, so markup in the
            // value travels as a plain string parameter.
            command.AddParameter("DataValue", StringHelper.XmlEncode(dataXml.ToString()));

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult => { processExecuteResult(executeResult, executeResultHandler); });
        }

        public void Remove(string appName, string dataKey, object userState,
            ExecuteResultHandler executeResultHandler)
        {
            // Identifies the item by the same app name and key pair that Get and Save use.
            var command = new Command(PlatformFeature.DomainUserData, DomainUserDataCommand.Remove);
            command.AddParameter("AppName", appName);
            command.AddParameter("DataKey", dataKey);

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult => { processExecuteResult(executeResult, executeResultHandler); });
        }
    }
}
