/*
 * Sends outflow commands to the platform and turns the XML replies into objects. Each public
 * method builds a Command for the Outflow feature, runs it through a new CommandController, and in
 * the callback wraps the ExecuteResult in a DataResult. The reply element is parsed into Result
 * only when the command completed without errors; otherwise Result is left unset. In both cases
 * the DataResult is passed to processDataResult along with the caller's handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.outflow.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using CP = alnevan.galnelio.command.CommandParameter;

namespace alnevan.galnelio.outflow
{
  public class OutflowController : ControllerBase
  {
    #region Parameters
    /// <summary>
    /// Command parameter names used by this controller. Run sends the request XML under the Outflow
    /// key.
    /// </summary>
    public static class Parameters
    {
			public const string Outflow = "Outflow";
		}
    #endregion


    public OutflowController(ControllerSettings controllerSettings, ControllerState controllerState) 
			: base(controllerSettings, controllerState)
		{
		}

		/// <summary>
		/// Builds the request XML with OutflowLoader and passes its text through XmlEncode before
		/// adding it as the Outflow parameter. On success it parses the reply's OutflowResult
		/// element with OutflowResultLoader.
		/// </summary>
		public void Run(Outflow outflow, DataResultHandler<OutflowResult> dataResultHandler)
		{
      OutflowLoader outflowLoader = new OutflowLoader(Settings.Session);
      XElement outflowXml = outflowLoader.CreateXml(outflow);

      Command command = new Command(PlatformFeature.Outflow, OutflowCommand.Run);
      command.AddParameter(Parameters.Outflow, outflowXml.ToString().XmlEncode());

      CommandController commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, delegate (ExecuteResult executeResult)
			{
				DataResult<OutflowResult> dataResult = new DataResult<OutflowResult>(executeResult);

        if (executeResult.CompletedWithoutErrors)
        {
          // XElement.Element returns null when the reply has no OutflowResult child, and that null
          // is what the loader then receives.
          XElement resultXml = executeResult.ResultXml.Element("OutflowResult");

          OutflowResultLoader loader = new OutflowResultLoader(Settings.Session);
          dataResult.Result = loader.CreateFromXml(resultXml);
        }

        processDataResult(dataResult, dataResultHandler);
			});
    }

    /// <summary>
    /// Asks for one outflow definition by name, sent under the shared Name command parameter, and
    /// on success parses the OutflowDef element of the reply.
    /// </summary>
    public void GetDef(string outflowDefName, DataResultHandler<OutflowDef> dataResultHandler)
    {
      Command command = new Command(PlatformFeature.Outflow, OutflowCommand.GetDef);
      command.AddParameter(CP.Name, outflowDefName);

      CommandController commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, delegate (ExecuteResult executeResult)
      {
        DataResult<OutflowDef> dataResult = new DataResult<OutflowDef>(executeResult);

        if (executeResult.CompletedWithoutErrors)
        {
          XElement resultXml = executeResult.ResultXml.Element("OutflowDef");

          OutflowDefLoader loader = new OutflowDefLoader();
          dataResult.Result = loader.CreateFromXml(resultXml);
        }

        processDataResult(dataResult, dataResultHandler);
      });
    }

    /// <summary>
    /// Fetches every outflow definition. The loader's sequence from the OutflowDefs element is
    /// turned into a List with ToList, so the handler receives a concrete list.
    /// </summary>
    public void GetDefs(DataResultHandler<List<OutflowDef>> dataResultHandler)
    {
      Command command = new Command(PlatformFeature.Outflow, OutflowCommand.GetDefs);

      CommandController commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command, delegate (ExecuteResult executeResult)
      {
        DataResult<List<OutflowDef>> dataResult = new DataResult<List<OutflowDef>>(executeResult);

        if (executeResult.CompletedWithoutErrors)
        {
          XElement resultXml = executeResult.ResultXml.Element("OutflowDefs");

          OutflowDefLoader loader = new OutflowDefLoader();
          dataResult.Result = loader.CreateListFromXml(resultXml).ToList();
        }

        processDataResult(dataResult, dataResultHandler);
      });
    }

  }
}
