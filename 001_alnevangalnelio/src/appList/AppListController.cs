/*
 * Sends app list requests to the server and turns the replies back into AppList objects. Each
 * public method builds a Command for the AppList feature, adds its parameters, and runs it through
 * a new CommandController made from the inherited Settings and State. The callback wraps the
 * command result in a DataResult and fills in Result from the reply XML only when the command
 * completed without errors. It then passes that result and the caller's handler to
 * processDataResult. AppListLoader converts AppList objects to XML and back.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.applist
{
  public class AppListController : ControllerBase
  {
    #region Constructors


   

    public AppListController(ControllerSettings settings, ControllerState controllerState)
      : base(settings, controllerState)
    {
    }

    #endregion Constructors

    #region Member Functions




   

    /// <summary>
    /// Sends the list as XML and, on success, reports the AppList rebuilt from the reply's AppList
    /// element, not the object that was passed in.
    /// </summary>
    public void CreateAppList(AppList appList, long? sourceSettingsPartitionId, DataResultHandler<AppList> dataResultHandler)
    {
      var command = new Command(PlatformFeature.AppList, AppListCommand.CreateAppList);

      // The source settings partition is sent only when it has a value; a null value adds no
      // parameter.
      if (sourceSettingsPartitionId.HasValue)
        command.AddParameter("SourceSettingsPartitionId", sourceSettingsPartitionId);

      var appListLoader = new AppListLoader();
      XElement appListXml = appListLoader.CreateXml(appList);
      // The XML is turned into a string and passed through XmlEncode before it becomes a command
      // parameter.
      command.AddParameter("AppList", appListXml.ToString().XmlEncode());
      
      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command,
        commandResult =>
        {
          var dataResult = new DataResult<AppList>(commandResult);
          if (commandResult.CompletedWithoutErrors)
          {
            appListXml = commandResult.ResultXml.Element("AppList");
            // Reassigning the captured parameter does not change the caller's reference, so the
            // new object reaches the caller only through the data result.
            appList = appListLoader.CreateFromXml(appListXml);
            dataResult.Result = appList;
          }
          processDataResult(dataResult, dataResultHandler);
        }
      );
    }

    /// <summary>
    /// Looks a list up by partition and list name. Result stays unset when the command fails, the
    /// reply has no XML, or the reply holds no AppList element.
    /// </summary>
    public void ResolveAppList(long partitionId, string listName, DataResultHandler<AppList> dataResultHandler)
    {
      var command = new Command(PlatformFeature.AppList, AppListCommand.ResolveAppList);
      command.AddParameter("PartitionId", partitionId);
      command.AddParameter("ListName", listName);

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command,
        commandResult =>
        {
          var dataResult = new DataResult<AppList>(commandResult);
          if (commandResult.CompletedWithoutErrors && commandResult.ResultXml != null)
          {
            XElement appListXml = commandResult.ResultXml.Element("AppList");
            if (appListXml != null)
            {
              var appListLoader = new AppListLoader();
              dataResult.Result = appListLoader.CreateFromXml(appListXml);
            }
          }
          processDataResult(dataResult, dataResultHandler);
        }
      );
    }

    /// <summary>
    /// Fetches the lists the server returns for the named app in a partition, read from the reply's
    /// AppLists element.
    /// </summary>
    public void GetAppListsForApp(long partitionId, string appName, DataResultHandler<IEnumerable<AppList>> dataResultHandler)
    {
      var command = new Command(PlatformFeature.AppList, AppListCommand.GetAppListsForApp);
      command.AddParameter("PartitionId", partitionId);
      command.AddParameter("AppName", appName);

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command,
        commandResult =>
        {
          var dataResult = new DataResult<IEnumerable<AppList>>(commandResult);
          if (commandResult.CompletedWithoutErrors && commandResult.ResultXml != null)
          {
            XElement appListsXml = commandResult.ResultXml.Element("AppLists");
            if (appListsXml != null)
            {
              var appListLoader = new AppListLoader();
              dataResult.Result = appListLoader.CreateListFromXml(appListsXml);
            }
          }
          processDataResult(dataResult, dataResultHandler);
        }
      );
    }

    /// <summary>
    /// Saves the given lists together with the SaveLists command and reports the lists read back
    /// from the reply, so the handler gets the server's copies and not the objects passed in.
    /// </summary>
    public void SetPartitionAppVisibility(IEnumerable<AppList> appLists, DataResultHandler<IEnumerable<AppList>> dataResultHandler)
    {
      var appListLoader = new AppListLoader();
      XElement appListsXml = appListLoader.CreateListXml(appLists);

      var command = new Command(PlatformFeature.AppList, AppListCommand.SaveLists);
      // Unlike CreateAppList, this parameter is sent as the plain XML string without XmlEncode.
      command.AddParameter("AppLists", appListsXml.ToString());

      var commandController = new CommandController(Settings, State);
      commandController.ExecuteCommand(command,
        commandResult =>
        {
          var dataResult = new DataResult<IEnumerable<AppList>>(commandResult);
          if (commandResult.CompletedWithoutErrors && commandResult.ResultXml != null)
          {
            XElement returnedAppListsXml = commandResult.ResultXml.Element("AppLists");
            if (returnedAppListsXml != null)
            {
              var appListLoader2 = new AppListLoader();
              dataResult.Result = appListLoader2.CreateListFromXml(returnedAppListsXml);
            }
          }
          processDataResult(dataResult, dataResultHandler);
        }
      );
    }


    #endregion Member Functions
  }
}
