/*
 * Runs data tag configuration commands (get, save and remove) through a CommandController and
 * reports each outcome to a handler the caller supplies. Every method builds a Command tagged with
 * the DataTag feature and the matching DataTagCommand, adds its parameters and executes it with
 * this controller's settings and state. DataTagConfigurationLoader reads the replies to get and
 * save from a DataTagConfiguration element in the result XML. Remove forwards the execute result
 * as is.
 */
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration
{
    public class DataTagController : ControllerBase
    {
        #region " Constructors "

        public DataTagController(ControllerSettings settings, ControllerState state) : base(settings, state) { }

        #endregion " Constructors "

        #region " Command Interfaces "

        /// <summary>
        /// Sends the partition id, the app name and the display-label flag as command parameters.
        /// The loaded configuration becomes Result only when the command completed without errors
        /// and the reply contains a DataTagConfiguration element.
        /// </summary>
        public void GetDataTagConfiguration(long partitionId, string appName, bool includeDisplayLabels, DataResultHandler<DataTagConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.DataTag, DataTagCommand.GetDataTagConfiguration);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("AppName", appName);
            command.AddParameter("IncludeDisplayLabel", includeDisplayLabels);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<DataTagConfiguration> result = new DataResult<DataTagConfiguration>(commandResult);

                if (result.CompletedWithoutErrors)
                {
                    XElement dataTagConfigurationXml = commandResult.ResultXml.Element("DataTagConfiguration");

                    // A reply without the element is not reported as an error; the result just
                    // carries no configuration.
                    if (dataTagConfigurationXml != null)
                    {
                        DataTagConfigurationLoader dataTagConfigurationLoader = new DataTagConfigurationLoader();
                        result.Result = dataTagConfigurationLoader.CreateFromXml(dataTagConfigurationXml);
                    }
                }

                // Runs on both paths, so the handler is reached whether or not Result was set.
                this.processDataResult(result, dataResultHandler);
            });
        }

        public void SaveDataTagConfiguration(DataTagConfiguration DataTagConfiguration, DataResultHandler<DataTagConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.DataTag, DataTagCommand.SaveDataTagConfiguration);

            DataTagConfigurationLoader DataTagConfigurationLoader = new DataTagConfigurationLoader();
            // The same loader instance writes the request XML here and reads the reply in the
            // callback. The XML text is encoded before it is sent as a string parameter.
            XElement DataTagConfigurationXml = DataTagConfigurationLoader.CreateXml(DataTagConfiguration);

            command.AddParameter("DataTagConfiguration", StringHelper.XmlEncode(DataTagConfigurationXml.ToString()));

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<DataTagConfiguration> result = new DataResult<DataTagConfiguration>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    // On success both the captured XML variable and the DataTagConfiguration
                    // parameter are reassigned. Result is therefore the object rebuilt from the
                    // reply, not the caller's original.
                    DataTagConfigurationXml = commandResult.ResultXml.Element("DataTagConfiguration");
                    DataTagConfiguration = DataTagConfigurationLoader.CreateFromXml(DataTagConfigurationXml);

                    result.Result = DataTagConfiguration;
                }

                this.processDataResult(result, dataResultHandler);
            });
        }

        public void RemoveDataTagConfiguration(DataTagConfiguration DataTagConfiguration, ExecuteResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.DataTag, DataTagCommand.RemoveDataTagConfiguration);
            // Only the key id is sent, so the configuration needs a non-null Key. The reply goes
            // to processExecuteResult with the caller's handler.
            command.AddParameter("EntityId", DataTagConfiguration.Key.Id);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                this.processExecuteResult(executeResult, resultHandler);
            });
        }

        #endregion " Command Interfaces "
    }
}
