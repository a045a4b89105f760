/*
 * Sends auto number requests to the platform as commands and returns the outcomes through
 * callbacks or awaited results. Each method builds a Command for the AutoNumber feature, adds its
 * parameters, and runs it through a new CommandController created from this controller's Settings
 * and State. Write-style calls send the auto number's Properties, serialized to XML and passed
 * through XmlEncode, as the AutoNumber parameter. Callback methods hand the outcome to
 * processResult or processDataResult with the caller's handler, while the async variants return
 * the command's Result directly.
 */
using alnevan.galnelio.autonumber;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace alnevan.galnelio.autonumber
{
	public class AutoNumberController : controller.ControllerBase
    {
        /// <summary>
        /// Initializes an instance of the <see cref="AutoNumberController"/> class.
        /// </summary>
        /// <param name="settings">Controller settings.</param>
        /// <param name="controllerState">The controller state.</param>
		public AutoNumberController(ControllerSettings settings, ControllerState controllerState) : base( settings, controllerState ) { }


        /// <summary>
        /// Requests all auto number configurations of an app in a partition, with LoadTokens set to
        /// true, and delivers them as a list.
        /// </summary>
        public void GetAppAutoNumberConfiguration(long partitionId, string appName, DataResultHandler<List<EntityAutoNumberConfiguration>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.GetAppAutoNumberConfiguration);
            CommandController commandController = new CommandController(Settings, State);   
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("LoadTokens", true);

            commandController.ExecuteCommand(command, commandResult =>
            {
                // The DataResult is wrapped around the command result before the error check, so
                // the handler gets one whether or not parsing happened. On errors, Result is never
                // assigned.
                DataResult<List<EntityAutoNumberConfiguration>> dataResult = new DataResult<List<EntityAutoNumberConfiguration>>(commandResult);

                if (!commandResult.HasErrors)
                {
                    // Takes the first EntityAutoNumberConfigurations element anywhere in the
                    // result XML; First() throws InvalidOperationException if there is none.
                    XElement autoNumberConfigurations = commandResult.ResultXml.Descendants("EntityAutoNumberConfigurations").First();

                    loader.EntityAutoNumberConfigurationLoader configurationLoader = new loader.EntityAutoNumberConfigurationLoader();
                    dataResult.Result = configurationLoader.CreateListFromXml(autoNumberConfigurations);
                }

                processDataResult(dataResult, dataResultHandler);
            });


        }

        public void SaveAutoNumber( AutoNumber autoNumber, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.SaveAutoNumber);
            // The whole property bag becomes the payload; SetCurrentValue, PredictCurrentValue and
            // RemoveAutoNumber build the same payload.
            XElement xml = autoNumber.Properties.CreateXml();
            command.AddParameter("AutoNumber", xml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult => processResult(commandResult, resultHandler));


        }

        /// <summary>
        /// Awaitable form of SaveAutoNumber that returns the command's Result to the caller instead
        /// of passing it through processResult.
        /// </summary>
        public async Task<Result> SaveAutoNumberAsync(AutoNumber autoNumber)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.SaveAutoNumber);
            XElement xml = autoNumber.Properties.CreateXml();
            command.AddParameter("AutoNumber", xml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            return await commandController.ExecuteCommandAsync(command);

        }

        /// <summary>
        /// Same payload as SaveAutoNumber but a SetCurrentValue command; the outcome goes to
        /// processResult with the caller's handler.
        /// </summary>
        public void SetCurrentValue(AutoNumber autoNumber, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.SetCurrentValue);
            XElement xml = autoNumber.Properties.CreateXml();
            command.AddParameter("AutoNumber", xml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult => processResult(commandResult, resultHandler));
        }

        /// <summary>
        /// Sends the auto number and reads back the predicted current value as a 64-bit integer.
        /// </summary>
        public void PredictCurrentValue(AutoNumber autoNumber, DataResultHandler<Int64> dataHandler)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.PredictCurrentValue);
            XElement xml = autoNumber.Properties.CreateXml();
            command.AddParameter("AutoNumber", xml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                DataResult<Int64> dataResult = new DataResult<Int64>(commandResult);

                // Parsing is attempted only when CompletedWithoutErrors is true; otherwise Result
                // is not assigned.
                if (commandResult.CompletedWithoutErrors)
                {
                    // Reads the Value attribute of the CurrentValue element, so <CurrentValue
                    // Value="1042"/> gives 1042. Int64.Parse throws FormatException on non-numeric
                    // text.
                    dataResult.Result = Int64.Parse(commandResult.ResultXml.Element("CurrentValue").Attribute("Value").Value);
                }

                processDataResult(dataResult, dataHandler);
            });
        }

        /// <summary>
        /// Removal uses the same serialized payload as saving, so the full property bag is sent,
        /// not just an id.
        /// </summary>
        public void RemoveAutoNumber(AutoNumber autoNumber, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.RemoveAutoNumber);
            XElement xml = autoNumber.Properties.CreateXml();
            command.AddParameter("AutoNumber", xml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult => processResult(commandResult, resultHandler));

        }

        /// <summary>
        /// Awaitable form of RemoveAutoNumber that returns the command's Result directly.
        /// </summary>
        public async Task<Result> RemoveAutoNumberAsync(AutoNumber autoNumber)
        {
            Command command = new Command(PlatformFeature.AutoNumber, AutoNumberCommand.RemoveAutoNumber);
            XElement xml = autoNumber.Properties.CreateXml();
            command.AddParameter("AutoNumber", xml.ToString().XmlEncode());

            CommandController commandController = new CommandController(Settings, State);
            return await commandController.ExecuteCommandAsync(command);


        }
	}
}
