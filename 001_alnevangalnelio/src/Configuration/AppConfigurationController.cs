/*
 * Sends app configuration commands through a CommandController and turns their XML results back
 * into AppConfiguration objects. Save writes the object to XML with AppConfigurationLoader and
 * sends the XML-encoded text. On success it reads the returned AppConfiguration element with the
 * same loader. The get method does the same read from an awaited command, and removal sends only
 * the key's Id. Each call builds its own CommandController from this controller's Settings, State
 * and ContextParameters.
 */
using System.Threading.Tasks;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.context;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration
{
  public class AppConfigurationController : ControllerBase
  {
    public AppConfigurationController(ControllerSettings settings, ControllerState controllerState) :
      base(settings, controllerState)
    {
    }

    public AppConfigurationController(
      ControllerSettings settings,
      ControllerState controllerState,
      ContextParameterCollection contextParameters
      )
      : base(settings, controllerState, contextParameters)
    {
    }

    /// <summary>
    /// This is callback-based. It does not return the saved configuration; the handler gets it
    /// through processDataResult.
    /// </summary>
    public void SaveAppConfiguration(
      AppConfiguration appConfiguration,
      DataResultHandler<AppConfiguration> dataResultHandler
      )
    {
      var command = new Command(PlatformFeature.AppConfiguration, AppConfigurationCommand.SaveAppConfiguration);

      var loader = new AppConfigurationLoader();
      var appConfigurationXml = loader.CreateXml(appConfiguration);
      command.AddParameter("AppConfiguration", StringHelper.XmlEncode(appConfigurationXml.ToString()));

      var commandController = new CommandController(this.Settings, this.State, this.ContextParameters);
      commandController.ExecuteCommand(
        command,
        (ExecuteResult commandResult) =>
        {
          var result = new DataResult<AppConfiguration>(commandResult);
          if (commandResult.CompletedWithoutErrors)
          {
            // This reassigns the lambda's captured copies of the parameter and local. The caller's
            // own AppConfiguration reference is untouched, and the result holds a new object
            // parsed from the response, not the instance that was passed in.
            appConfigurationXml = commandResult.ResultXml.Element("AppConfiguration");
            appConfiguration = loader.CreateFromXml(appConfigurationXml);
            result.Result = appConfiguration;
          }
          // This runs on both paths. On failure Result is left unset and the DataResult carries
          // the command's outcome.
          processDataResult(result, dataResultHandler);
        });
    }

    public async Task<DataResult<AppConfiguration>> GetAppConfigurationAsync(
      string appName,
      long partitionId,
      string listName,
      bool culturizeLabels
      )
    {
      var command = new Command(PlatformFeature.AppConfiguration, AppConfigurationCommand.GetAppConfiguration);
      command.AddParameter("AppName", appName);
      command.AddParameter("PartitionId", partitionId);
      command.AddParameter("ListName", listName);
      command.AddParameter("CulturizeLabels", culturizeLabels);

      var commandController = new CommandController(this.Settings, this.State, this.ContextParameters);
      // Because of ConfigureAwait(false), the code after this await may run off the caller's
      // synchronization context.
      var commandResult = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);
      var result = new DataResult<AppConfiguration>(commandResult);

      if (commandResult.CompletedWithoutErrors)
      {
        var appConfigurationXml = commandResult.ResultXml.Element("AppConfiguration");
        var loader = new AppConfigurationLoader();
        result.Result = loader.CreateFromXml(appConfigurationXml);
      }

      // No handler is passed. The caller reads the outcome from the returned DataResult.
      processDataResult(result, null);

      return result;
    }

    public void RemoveAppConfiguration(
      AppConfiguration appConfiguration,
      ExecuteResultHandler resultHandler)
    {
      var command = new Command(PlatformFeature.AppConfiguration, AppConfigurationCommand.RemoveAppConfiguration);
      // Only Key.Id is sent. A copy made with copyKeys false has a fresh EntityKey rather than the
      // source's key.
      command.AddParameter("EntityId", appConfiguration.Key.Id);

      var commandController = new CommandController(this.Settings, this.State, this.ContextParameters);

      commandController.ExecuteCommand(
      command,
      (ExecuteResult executeResult) =>
      {
        processExecuteResult(executeResult, resultHandler);
      });
    }
  }
}
