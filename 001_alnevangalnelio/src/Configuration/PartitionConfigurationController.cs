/*
 * Reads and saves a partition's archiving configuration through PartitionConfiguration commands.
 * Both methods build a Command and run it on a new CommandController that shares this controller's
 * Settings and State. Each turns the ExecuteResult into a DataResult. On success they parse the
 * ArchivingConfiguration child of the reply with ArchivingConfigurationLoader, and both then pass
 * the result to processDataResult.
 */
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class PartitionConfigurationController : ControllerBase
    {
        public PartitionConfigurationController(ControllerSettings settings, ControllerState state)
            : base(settings, state)
        {

        }

        public void GetArchivingConfiguration(long partitionId, DataResultHandler<ArchivingConfiguration> dataHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.PartitionConfiguration, PartitionConfigurationCommand.GetArchivingConfiguration);
            // The partition id is sent as a string here, while the other controllers pass the long
            // value directly.
            command.AddParameter("PartitionId", partitionId.ToString());

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                alnevan.galnelio.common.DataResult<ArchivingConfiguration> dataResult = new alnevan.galnelio.common.DataResult<ArchivingConfiguration>(executeResult);

                if (executeResult.CompletedWithoutErrors)
                {
                    // Only a direct child of the reply root counts. When it is missing, Result
                    // stays null and the handler still runs.
                    XElement archivingConfigElement = executeResult.ResultXml.Element("ArchivingConfiguration");

                    if (archivingConfigElement != null)
                    {
                        ArchivingConfigurationLoader archivingConfigurationLoader = new ArchivingConfigurationLoader();

                        dataResult.Result = archivingConfigurationLoader.CreateFromXml(archivingConfigElement);
                    }
                }

                processDataResult(dataResult, dataHandler);

            });
        }

        /// <summary>
        /// Serializes the configuration with the loader, XML-encodes the text and sends it. On
        /// success the handler gets a new object parsed from the reply, not the instance that was
        /// passed in.
        /// </summary>
        public void SaveArchivingConfiguration(ArchivingConfiguration archivingConfiguration, DataResultHandler<ArchivingConfiguration> dataResultHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.PartitionConfiguration, PartitionConfigurationCommand.SaveArchivingConfiguration);

            ArchivingConfigurationLoader archivingConfigurationLoader = new ArchivingConfigurationLoader();

            XElement archivingConfigurationXml = archivingConfigurationLoader.CreateXml(archivingConfiguration);

            command.AddParameter("ArchivingConfiguration", archivingConfigurationXml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<ArchivingConfiguration> dataResult = new DataResult<ArchivingConfiguration>(commandResult);

                if (commandResult.CompletedWithoutErrors == true)
                {
                    // Reassigns both captured locals, replacing the sent XML and the caller's
                    // object with the ones built from the reply.
                    archivingConfigurationXml = commandResult.ResultXml.Element("ArchivingConfiguration");
                    archivingConfiguration = archivingConfigurationLoader.CreateFromXml(archivingConfigurationXml);

                    dataResult.Result = archivingConfiguration;
                }

                processDataResult(dataResult, dataResultHandler);
           });
        }
    }
}
