/*
 * Sends inflow requests to the platform as commands and turns the replies into typed results. Each
 * public method builds a Command for the Inflow feature and runs it through a fresh
 * CommandController that shares this controller's settings and state. In the callback it wraps the
 * ExecuteResult in a DataResult. The reply XML is parsed into the typed result only when the
 * command finished without errors. In either case the result goes to processDataResult with the
 * caller's handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.inflow.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.inflow
{
    public class InflowController : ControllerBase
    {
        public InflowController(ControllerSettings controllerSettings, ControllerState controllerState) : base(
            controllerSettings, controllerState)
        {
        }

        public void Run(Inflow inflow, DataResultHandler<InflowResult> dataResultHandler)
        {
            // The whole inflow, with its sources and items, is serialized to XML using the
            // session, then XML-encoded so it can travel as a single string parameter.
            var xml = new InflowLoader(Settings.Session).CreateXml(inflow);

            var command = new Command(common.PlatformFeature.Inflow, InflowCommand.Run);
            command.AddParameter(Parameters.Inflow, StringHelper.XmlEncode(xml.ToString()));

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command,
                (ExecuteResult executeResult) =>
                {
                    var result = new DataResult<InflowResult>(executeResult);
                    if (executeResult.CompletedWithoutErrors)
                    {
                        var resultElement = executeResult.ResultXml.Element("InflowResult");
                        var inflowResultLoader = new InflowResultLoader(Settings.Session);
                        result.Result = inflowResultLoader.CreateFromXml(resultElement);
                    }

                    // This runs on failure too, so the handler also receives results whose Result
                    // was never assigned.
                    processDataResult(result, dataResultHandler);
                });
        }

        public void GetDef(string inflowDefName, DataResultHandler<InflowDef> dataResultHandler)
        {
            var command = new Command(common.PlatformFeature.Inflow, InflowCommand.GetDef);
            // The name is sent as given, without the XML encoding that Run applies to its payload.
            command.AddParameter("Name", inflowDefName);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command,
                (ExecuteResult executeResult) =>
                {
                    var result = new DataResult<InflowDef>(executeResult);
                    if (executeResult.CompletedWithoutErrors)
                    {
                        var resultElement = executeResult.ResultXml.Element("InflowDef");
                        var inflowDefLoader = new InflowDefLoader();
                        result.Result = inflowDefLoader.CreateFromXml(resultElement);
                    }

                    processDataResult(result, dataResultHandler);
                });

        }

        public void GetDefs(DataResultHandler<List<InflowDef>> dataResultHandler)
        {
            var command = new Command(common.PlatformFeature.Inflow, InflowCommand.GetDefs);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command,
                (ExecuteResult executeResult) =>
                {
                    var result = new DataResult<List<InflowDef>>(executeResult);
                    if (executeResult.CompletedWithoutErrors)
                    {
                        var resultElement = executeResult.ResultXml.Element("InflowDefs");
                        var inflowDefLoader = new InflowDefLoader();
                        // The loader's sequence is materialized into a List to match the handler's
                        // type.
                        result.Result = inflowDefLoader.CreateListFromXml(resultElement).ToList();
                    }

                    processDataResult(result, dataResultHandler);
                });
        }

        public static class Parameters
        {
            /// <summary>
            /// Parameter key under which Run passes the encoded inflow XML.
            /// </summary>
            public const string Inflow = "Inflow";
        }
    }
}
