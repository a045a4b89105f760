/*
 * Sends Box configuration get, save and remove commands through a CommandController and passes
 * each outcome to a handler the caller supplies. Each method builds a Command tagged with the
 * BoxConfiguration feature, adds its parameters and runs it with this controller's settings and
 * state. The reply is handled in a callback. Get and save read a BoxConfiguration element from the
 * result XML and rebuild the object with BoxConfigurationLoader. Remove hands the raw execute
 * result on.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.utility;
using alnevan.galnelio.configuration.loader;

namespace alnevan.galnelio.configuration
{
    public class BoxConfigurationController : ControllerBase
    {
        #region " Constructors "

        public BoxConfigurationController(ControllerSettings settings, ControllerState state) : base(settings, state) { }

        #endregion " Constructors "

        #region " Command Interfaces "

        /// <summary>
        /// Fetches the configuration by partition id. Result stays unset when the command reports
        /// errors or when the reply has no BoxConfiguration element.
        /// </summary>
        public void GetBoxConfiguration(long partitionId, DataResultHandler<BoxConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.BoxConfiguration, BoxConfigurationCommand.GetBoxConfiguration);
            command.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<BoxConfiguration> result = new DataResult<BoxConfiguration>(commandResult);

                if (result.CompletedWithoutErrors)
                {
                    XElement boxConfigurationXml = commandResult.ResultXml.Element("BoxConfiguration");

                    // A missing element is not turned into an error here: the result keeps the
                    // command's status and has no Result.
                    if (boxConfigurationXml != null)
                    {
                        BoxConfigurationLoader boxConfigurationLoader = new BoxConfigurationLoader();
                        result.Result = boxConfigurationLoader.CreateFromXml(boxConfigurationXml);
                    }
                }

                // Runs on both the success and the failure path, so the handler is reached whether
                // or not Result was set.
                this.processDataResult(result, dataResultHandler);
            });
        }

        public void SaveBoxConfiguration(BoxConfiguration boxConfiguration, DataResultHandler<BoxConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.BoxConfiguration, BoxConfigurationCommand.SaveBoxConfiguration);

            BoxConfigurationLoader boxConfigurationLoader = new BoxConfigurationLoader();
            // The same loader instance writes the request XML here and reads the reply XML in the
            // callback. The XML text is encoded with StringHelper.XmlEncode before it is added as
            // a string parameter.
            XElement boxConfigurationXml = boxConfigurationLoader.CreateXml(boxConfiguration);

            command.AddParameter("BoxConfiguration", StringHelper.XmlEncode(boxConfigurationXml.ToString()));

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<BoxConfiguration> result = new DataResult<BoxConfiguration>(commandResult);

                if (commandResult.CompletedWithoutErrors)
                {
                    boxConfigurationXml = commandResult.ResultXml.Element("BoxConfiguration");
                    // On success the captured boxConfiguration variable is reassigned. Result is
                    // therefore the object rebuilt from the reply, not the one the caller passed
                    // in.
                    boxConfiguration = boxConfigurationLoader.CreateFromXml(boxConfigurationXml);

                    result.Result = boxConfiguration;
                }

                this.processDataResult(result, dataResultHandler);
            });
        }

        public void RemoveBoxConfiguration(BoxConfiguration boxConfiguration, ExecuteResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.BoxConfiguration, BoxConfigurationCommand.RemoveBoxConfiguration);
            // Only the key id is sent, so the configuration needs a non-null Key. The reply goes
            // to processExecuteResult together with the caller's handler.
            command.AddParameter("EntityId", boxConfiguration.Key.Id);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                this.processExecuteResult(executeResult, resultHandler);
            });
        }

        #endregion " Command Interfaces "
    }
}
