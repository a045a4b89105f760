/*
 * Sends three PlanGrid commands (read settings, save settings and sync a folder now), each through
 * a new CommandController built from this controller's Settings and State. The outcome reaches the
 * caller only through the handler passed in, from the command's completion callback. Reading wraps
 * the command result in a DataResult and parses the settings element out of ResultXml with
 * PlanGridSettingsLoader. Saving runs the same loader the other way and sends the XML as a text
 * parameter.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using XmlAttributes = alnevan.galnelio.plangrid.PlanGridSettingsXml;

namespace alnevan.galnelio.plangrid
{
  public class PlanGridController : ControllerBase
  {
    public PlanGridController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

    public void GetPlanGridFolderSettings(long folderPartitionId, DataResultHandler<PlanGridSettings> resultHandler)
    {
      var command = new Command(PlatformFeature.PlanGrid, PlanGridCommand.GetSettings);
      command.AddParameter("FolderPartitionId", folderPartitionId);

      var commandController = new CommandController(this.Settings, this.State);

      commandController.ExecuteCommand(command,
        (commandResult) =>
        {
          var planGridSettingsResult = new DataResult<PlanGridSettings>(commandResult);

          // Parsing runs only on an error-free result; otherwise Result stays unset and the
          // handler still receives the errors.
          if (planGridSettingsResult.CompletedWithoutErrors)
          {
            var planGridsetLoader = new PlanGridSettingsLoader();
            var planGridSettings = planGridsetLoader.CreateFromXml(commandResult.ResultXml.Element(XmlAttributes.PlanGridSettings));

            planGridSettingsResult.Result = planGridSettings;
          }

          processDataResult(planGridSettingsResult, resultHandler);
        });
    }

    public void SavePlanGridSettings(PlanGridSettings planGridSettings, ResultHandler resultHandler)
    {
      var command = new Command(PlatformFeature.PlanGrid, PlanGridCommand.SaveSettings);

      var planGridSettingsLoader = new PlanGridSettingsLoader();
      var settingsStr = planGridSettingsLoader.CreateXml(planGridSettings);

      // The element is turned into a string and XML-encoded so the whole settings document travels
      // as one parameter value.
      command.AddParameter("PlanGridSettings", settingsStr.ToString().XmlEncode());

      var commandController = new CommandController(this.Settings, this.State);

      commandController.ExecuteCommand(command,
        (commandResult) =>
        {
          var result = new Result(commandResult);

          processResult(commandResult, resultHandler);
        });
    }

    public void SyncFolderNow(long folderPartitionId, ResultHandler resultHandler)
    {
      var command = new Command(PlatformFeature.PlanGrid, PlanGridCommand.SyncNow);
      command.AddParameter("FolderPartitionId", folderPartitionId);

      var commandController = new CommandController(this.Settings, this.State);

      commandController.ExecuteCommand(command,
        (commandResult) =>
        {
          var result = new Result(commandResult);

          // Nothing is read from ResultXml here; the raw command result goes straight to
          // processResult.
          processResult(commandResult, resultHandler);
        });
    }
  }
}
