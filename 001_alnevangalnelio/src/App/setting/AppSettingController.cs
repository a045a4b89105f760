/*
 * Sends application-setting requests to the platform's command service and hands the outcome to a
 * callback supplied by the caller. Every method builds a Command for the AppSetting feature and
 * adds the app name and partition id. It then runs the command through a fresh CommandController
 * made from this controller's settings and state. Reads wrap the reply in a DataResult and parse
 * the returned AppSettingInfos element only when the command finished without errors. Writes
 * serialize the settings to XML and pass the encoded text as a parameter. The cost-project methods
 * use one fixed app name, and the Verify methods send the same parameters under their own command
 * ids.
 */
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.setting
{
    public class AppSettingController : CommandController
    {
        public AppSettingController(ControllerSettings controllerSettings, ControllerState state)
            : base(controllerSettings, state)
        {
        }

        /// <summary>
        /// Fetches the settings stored for one app and partition. The handler runs for both
        /// outcomes, and on failure its DataResult wraps the failed result with Result never
        /// assigned.
        /// </summary>
        public void GetSettings(string appName, long partitionId, DataResultHandler<AppSettingInfoCollection> handler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.GetSettings);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);

            // A separate CommandController is created for each call; it shares this controller's
            // Settings and State instead of executing on this instance.
            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result =>
                                                  {
                                                      DataResult<AppSettingInfoCollection> dataResult =
                                                          new DataResult<AppSettingInfoCollection>(result);

                                                      if (result.CompletedWithoutErrors)
                                                      {
                                                          // Wraps the reply's AppSettingInfos child element as
                                                          // a property collection and reads it into the typed
                                                          // collection; this step is reached only when no
                                                          // errors were reported.
                                                          AppSettingInfoCollection appSettingInfos =
                                                              new AppSettingInfoCollection(
                                                                  new PropertyCollection(
                                                                      result.ResultXml.Element("AppSettingInfos")));
                                                          dataResult.Result = appSettingInfos;
                                                      }
                                                      handler(dataResult);
                                                  });                                                                           
        }
 
        
        /// <summary>
        /// Deletes the stored settings for one app and partition and passes the command result to
        /// the handler unchanged.
        /// </summary>
        public void RemoveSettings(string appName, long partitionId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.RemoveSettings);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);


            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result => resultHandler(result));  
        }

        /// <summary>
        /// Writes the whole settings collection for one app and partition in a single command.
        /// </summary>
        public void SaveSettings(string appName, long partitionId, AppSettingInfoCollection appSettingInfos, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.SaveSettings);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);
            // The settings are turned into an XElement, rendered to a string and then XML-encoded,
            // so the markup is carried as the encoded text value of the AppSettings parameter.
            XElement element = appSettingInfos.Properties.CreateXml();
            command.AddParameter("AppSettings", StringHelper.XmlEncode(element.ToString()));   

            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result => resultHandler(result));  
        }

        /// <summary>
        /// Same flow as GetSettings, but for the cost project configuration. Its app name is fixed,
        /// so only the partition varies between calls.
        /// </summary>
        public void GetCostProjectConfigurationSettings(long partitionId, DataResultHandler<AppSettingInfoCollection> handler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.GetCostProjectConfigurationSettings); 
            // The five cost-project methods share this fixed app name. Changing it in only some of
            // them would make those methods address a different app name from the rest.
            command.AddParameter("AppName", "_alnevan_CostProjectConfiguration"); 
            command.AddParameter("PartitionId", partitionId);
            
            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result =>
                                                  {
                                                      DataResult<AppSettingInfoCollection> dataResult =
                                                          new DataResult<AppSettingInfoCollection>(result);

                                                      if (result.CompletedWithoutErrors)
                                                      {
                                                          AppSettingInfoCollection appSettingInfos =
                                                              new AppSettingInfoCollection(
                                                                  new PropertyCollection(
                                                                      result.ResultXml.Element("AppSettingInfos")));
                                                          dataResult.Result = appSettingInfos;
                                                      }
                                                      handler(dataResult);
                                                  });
        }
 
        /// <summary>
        /// Deletes the cost project configuration for a partition and passes the command result to
        /// the handler unchanged.
        /// </summary>
        public void RemoveCostProjectConfigurationSettings(long partitionId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.RemoveCostProjectConfigurationSettings);
            command.AddParameter("AppName", "_alnevan_CostProjectConfiguration"); 
            command.AddParameter("PartitionId", partitionId);

            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result => resultHandler(result));  
        }

        /// <summary>
        /// Sends the same app name and partition as the remove call, but under the verify command
        /// id; the handler receives that command's result.
        /// </summary>
        public void VerifyRemoveCostProjectConfigurationSettings(long partitionId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.VerifyRemoveCostProjectConfigurationSettings);
            command.AddParameter("AppName", "_alnevan_CostProjectConfiguration"); 
            command.AddParameter("PartitionId", partitionId);

            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result => resultHandler(result));  
        }

        /// <summary>
        /// Saves the cost project configuration for a partition, encoding the settings the same way
        /// SaveSettings does.
        /// </summary>
        public void SaveCostProjectConfigurationSettings(long partitionId, AppSettingInfoCollection settings,
                                                         ResultHandler resultHandler)
        {   
           
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.SaveCostProjectConfigurationSettings);
            command.AddParameter("AppName", "_alnevan_CostProjectConfiguration"); 
            command.AddParameter("PartitionId", partitionId);
            XElement element = settings.Properties.CreateXml();
            command.AddParameter("AppSettings", StringHelper.XmlEncode(element.ToString()));  

            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result => resultHandler(result));  
        }

        /// <summary>
        /// Builds the same payload as SaveCostProjectConfigurationSettings but sends it under the
        /// verify command id. Both commands therefore carry an identical app name, partition and
        /// encoded settings.
        /// </summary>
        public void VerifySaveCostProjectConfigurationSettings(long partitionId, AppSettingInfoCollection settings,
                                                         ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AppSetting, AppSettingCommand.VerifySaveCostProjectConfigurationSettings);
            command.AddParameter("AppName", "_alnevan_CostProjectConfiguration"); 
            command.AddParameter("PartitionId", partitionId);
            XElement element = settings.Properties.CreateXml();
            command.AddParameter("AppSettings", StringHelper.XmlEncode(element.ToString()));  

            CommandController commander = new CommandController(Settings, State);
            commander.ExecuteCommand(command, result => resultHandler(result));    
        }
    }
}
