/*
 * Sends script operations to the platform as commands. Each public method builds a Command for
 * PlatformFeature.Script with one ScriptCommand value and its named parameters. It runs the
 * command through a new CommandController built from this controller's Settings and State. The
 * ExecuteResult then reaches the caller's handler through the base class's processResult or
 * processDataResult. Results come back only through the handler delegates; none of these methods
 * returns a value.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.script
{
    public class ScriptController : ControllerBase
    {
        public ScriptController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// The parameters are turned into XML under a "Parameters" root, XML-encoded, and sent as
        /// the single string parameter ScriptParameters. Results are read back from a "Parameters"
        /// element inside ResultXml, using the same loader.
        /// </summary>
        public void ExecuteScript(string scriptName, ParameterCollection parameters, DataResultHandler<ParameterCollection> dataResultHandler)
        {
            var command = new Command(PlatformFeature.Script, ScriptCommand.ExecuteScript);
            var parametersLoader = new ParameterCollectionLoader();
            var parametersXml = parametersLoader.CreateXml(parameters, XName.Get("Parameters")).ToString();
            var parametersEncodedXml = StringHelper.XmlEncode(parametersXml);

            command.AddParameter("ScriptName", scriptName);
            command.AddParameter("ScriptParameters", parametersEncodedXml);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                var dataResult = new DataResult<ParameterCollection>(commandResult);

                // On failure, Result is never set, but the handler is still called with the
                // DataResult built from the command result.
                if (commandResult.CompletedWithoutErrors)
                {
                    var resultParametersXml = commandResult.ResultXml.Element("Parameters");
                    dataResult.Result = parametersLoader.CreateFromXml(resultParametersXml);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Identifies the breakpoint by script name and line number, the same pair that
        /// RemoveBreakPoint sends.
        /// </summary>
        public void AddBreakPoint(string scriptName, int lineNumber, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Script, ScriptCommand.AddBreakPoint);
            command.AddParameter("ScriptName", scriptName);
            command.AddParameter("ScriptLine", lineNumber);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                processResult(commandResult, resultHandler);
            });
        }

        public void RemoveBreakPoint(string scriptName, int lineNumber, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Script, ScriptCommand.RemoveBreakPoint);
            command.AddParameter("ScriptName", scriptName);
            command.AddParameter("ScriptLine", lineNumber);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                processResult(commandResult, resultHandler);
            });
        }

        /// <summary>
        /// Sends no script name or line, unlike AddBreakPoint and RemoveBreakPoint.
        /// </summary>
        public void ClearBreakPoints(ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Script, ScriptCommand.ClearBreakPoints);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                processResult(commandResult, resultHandler);
            });
        }

        /// <summary>
        /// The flag goes out as the DebugMode parameter. The handler receives a plain result, with
        /// no data payload like the one ExecuteScript returns.
        /// </summary>
        public void SetDebugMode(bool debugMode, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Script, ScriptCommand.SetDebugMode);
            command.AddParameter("DebugMode", debugMode);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                processResult(commandResult, resultHandler);
            });
        }
    }
}
