/*
 * Sends entity-configuration commands to the platform and turns the replies into typed results for
 * the caller's handler. Each public method builds a Command for a platform feature and adds named
 * parameters. It then runs the command through a new CommandController that shares this
 * controller's Settings and State. Read methods wrap the ExecuteResult in a DataResult and fill
 * Result only when the command finished without errors and the expected XML is present, then pass
 * it to processDataResult. Save and remove calls pass the raw ExecuteResult to
 * processExecuteResult without parsing anything.
 */
using System.Xml.Linq;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Takes Settings, State and the result-dispatch helpers from ControllerBase and keeps no
    /// fields of its own, so separate calls share nothing beyond those.
    /// </summary>
    public class EntityConfigurationController : ControllerBase
    {
        public EntityConfigurationController(ControllerSettings settings, ControllerState state)
            : base(settings, state)
        {

        }

        /// <summary>
        /// Loads the configuration for one entity definition in a partition. If the command fails,
        /// or the reply has no EntityConfiguration child under its root, the handler still gets the
        /// DataResult, but Result is left unset.
        /// </summary>
        public void GetEntityConfiguration(long partitionId, string entityDefName, alnevan.galnelio.common.DataResultHandler<EntityConfiguration> dataResultHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Entity, EntityCommand.GetEntityConfiguration);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                alnevan.galnelio.common.DataResult<EntityConfiguration> dataResult = new alnevan.galnelio.common.DataResult<EntityConfiguration>(executeResult);

                if (dataResult.CompletedWithoutErrors == true)
                {
                    // Element checks only direct children of ResultXml, so an EntityConfiguration
                    // element nested deeper would not be found.
                    XElement entityConfigurationElement = executeResult.ResultXml.Element(("EntityConfiguration"));
                    if (entityConfigurationElement != null)
                    {
                        EntityConfigurationLoader entityConfigurationLoader = new EntityConfigurationLoader();
                        dataResult.Result = entityConfigurationLoader.CreateFromXml(entityConfigurationElement);
                    }
                }

                // Called on every path through the callback, so the handler receives error results
                // as well as successful ones.
                base.processDataResult(dataResult, dataResultHandler);
            });
        }


        /// <summary>
        /// Sends the same request as GetEntityConfiguration plus a LoadTokens parameter set to
        /// true. The reply is parsed the same way, through the same loader and the same
        /// direct-child lookup.
        /// </summary>
        public void GetEntityConfigurationWithTokens(long partitionId, string entityDefName, alnevan.galnelio.common.DataResultHandler<EntityConfiguration> dataResultHandler)
        {
            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Entity, EntityCommand.GetEntityConfiguration);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityDefName", entityDefName);
            command.AddParameter("LoadTokens", true);

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                alnevan.galnelio.common.DataResult<EntityConfiguration> dataResult = new alnevan.galnelio.common.DataResult<EntityConfiguration>(executeResult);

                if (dataResult.CompletedWithoutErrors == true)
                {


                    XElement entityConfigurationElement = executeResult.ResultXml.Element(("EntityConfiguration"));
                    if (entityConfigurationElement != null)
                    {


                        EntityConfigurationLoader entityConfigurationLoader = new EntityConfigurationLoader();


                        dataResult.Result = entityConfigurationLoader.CreateFromXml(entityConfigurationElement);

                    }
                }

                base.processDataResult(dataResult, dataResultHandler);

            });

        }
        /// <summary>
        /// Lists the configurable entity definitions of an app given by name. On success the
        /// handler gets the whole result XML as one string rather than parsed objects. On failure
        /// Result stays null.
        /// </summary>
        public void GetConfigurableEntityDefsForApp(string parentAppName, alnevan.galnelio.common.DataResultHandler<string> dataResultHandler)
        {

            Command command = new Command(alnevan.galnelio.common.PlatformFeature.EntityDef, EntityCommand.GetConfigurableEntityDefsForApp);
            command.AddParameter("ParentAppName", parentAppName);

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                alnevan.galnelio.common.DataResult<string> dataResult = new alnevan.galnelio.common.DataResult<string>(executeResult);

                if (dataResult.CompletedWithoutErrors == true)
                {
                    dataResult.Result = executeResult.ResultXml.ToString();
                }

                base.processDataResult(dataResult, dataResultHandler);
            });

        }

        /// <summary>
        /// Stores configuration data for a partition. configData is sent as given, with no XML
        /// encoding applied here, and the handler gets the unparsed ExecuteResult through
        /// processExecuteResult.
        /// </summary>
        public void SaveEntityConfiguration(long partitionId, string configData, alnevan.galnelio.service.execute.ExecuteResultHandler executeResultHandler)
        {

            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Entity, EntityCommand.SaveEntityConfiguration);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityConfigurationData", configData);

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, executeResultHandler);
            });

        }

        /// <summary>
        /// Deletes the configuration of one entity definition in a partition. Like the save call,
        /// it reports only the ExecuteResult and returns no typed payload.
        /// </summary>
        public void RemoveEntityConfiguration(long partitionId, string entityDefName, alnevan.galnelio.service.execute.ExecuteResultHandler executeResultHandler)
        {

            Command command = new Command(alnevan.galnelio.common.PlatformFeature.Entity, EntityCommand.RemoveEntityConfiguration);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, executeResultHandler);
            });

        }
    }

}
