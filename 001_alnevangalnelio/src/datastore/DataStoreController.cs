/*
 * Sends data store commands to the server and reports each outcome to a caller's callback. Each
 * public method builds a Command for PlatformFeature.DataStore with one DataStoreCommand value and
 * its parameters. It runs the command through a new CommandController that shares this
 * controller's Settings and State, then passes the result to processResult or processDataResult.
 * Configurations go out and come back as XML through DataStoreConfigurationLoader, and the rebuild
 * commands identify a table only by its entity definition name. None of the methods returns a
 * value; results arrive only through the handlers.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore
{
    public class DataStoreController : ControllerBase
    {
        public DataStoreController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// The handler is called whether or not the command succeeded. Result is filled only when
        /// the command finished without errors and the reply holds a DataStoreConfiguration
        /// element.
        /// </summary>
        public void GetDataStoreConfiguration(DataResultHandler<DataStoreConfiguration> dataResultHandler)
        {
            Command command = new Command(
                PlatformFeature.DataStore,
                DataStoreCommand.GetConfiguration);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult => {
                var dataResult = new DataResult<DataStoreConfiguration>(executeResult);

                if (dataResult.CompletedWithoutErrors && executeResult.ResultXml != null)
                {
                    var configurationXml = executeResult.ResultXml.Element("DataStoreConfiguration");

                    if (configurationXml != null)
                    {
                        var configurationLoader = new DataStoreConfigurationLoader();
                        dataResult.Result = configurationLoader.CreateFromXml(configurationXml);
                    }

                }

                // This runs for failures too, so error details from the execute result still reach
                // the handler.
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Serializes the whole configuration, including the app configurations and a non-empty
        /// password, and sends it XML-escaped as the single Configuration parameter.
        /// </summary>
        public void SaveConfiguration(
            DataStoreConfiguration dataStoreConfig, ResultHandler resultHandler)
        {
            Command command = new Command(
                PlatformFeature.DataStore,
                DataStoreCommand.SaveConfiguration);

            var loader = new DataStoreConfigurationLoader();
            var dataStoreConfigXml = loader.CreateXml(dataStoreConfig);
            command.AddParameter("Configuration", StringHelper.XmlEncode(dataStoreConfigXml.ToString()));

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result => {
                processResult(result, resultHandler);
            });
        }

        public void Rebuild(DataStoreAppConfigurationTable table, ResultHandler resultHandler)
        {
            Command command = new Command(
                PlatformFeature.DataStore,
                DataStoreCommand.Rebuild);
            // Only the table's entity definition name is sent; none of its status values are part
            // of the command.
            command.AddParameter("EntityDefName", table.EntityDefName());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                processResult(result, resultHandler);
            });
        }

        public void RebuildPartition(DataStoreAppConfigurationTable table, long partitionId, ResultHandler resultHandler)
        {
            Command command = new Command(
                PlatformFeature.DataStore,
                DataStoreCommand.RebuildPartition);
            command.AddParameter("EntityDefName", table.EntityDefName());
            // The partition id is sent as a long next to the entity definition name.
            command.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Sends the same serialized configuration as SaveConfiguration but under the
        /// ChangePassword command. The new password must already be in
        /// dataStoreConfig.DatabasePassword, because an empty one is left out of the XML.
        /// </summary>
        public void ChangePassword(
           DataStoreConfiguration dataStoreConfig, ResultHandler resultHandler)
        {
            Command command = new Command(
                PlatformFeature.DataStore,
                DataStoreCommand.ChangePassword);

            var loader = new DataStoreConfigurationLoader();
            var dataStoreConfigXml = loader.CreateXml(dataStoreConfig);
            command.AddParameter("Configuration", StringHelper.XmlEncode(dataStoreConfigXml.ToString()));

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                processResult(result, resultHandler);
            });
        }
    }
}
