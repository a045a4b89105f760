/*
 * Sends data view commands to the server and turns the XML replies into typed results for
 * callbacks. Each public method builds a Command with named parameters and runs it on a new
 * CommandController built from this controller's settings and state. In the completion delegate it
 * wraps the ExecuteResult in a DataResult and parses the expected result element with a loader
 * only when the command completed without errors. Results go back through the base class's
 * processResult or processDataResult, except in SaveDataView, which calls its handler directly.
 */
namespace alnevan.galnelio.dataview
{
    using alnevan.galnelio.controller;
    using alnevan.galnelio.command;
    using alnevan.galnelio.service.execute;
    using alnevan.galnelio.common;
    using alnevan.galnelio.@file;
    using alnevan.galnelio.@file.loader;
    using alnevan.galnelio.dataview.loader;
    using System.Xml.Linq;
    using alnevan.galnelio.utility;
    using alnevan.galnelio.entity;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Linq;

    public class DataViewController : ControllerBase
    {
        public DataViewController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// The reply carries no data to parse, so the raw result goes through processResult.
        /// </summary>
        public void SetDefaultDataView(string appName, long partitionId, string dataViewName, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.DataView, DataViewCommand.SetDefault);
            command.AddParameter("AppName", appName);
            command.AddParameter("DataViewName", dataViewName);
            command.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult result)
            {
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// The view is written to XML by DataViewLoader, and that text is XML-encoded into the
        /// DataViewXml parameter. SaveMode=New is sent only when isNew is true. On success, the
        /// view returned in the reply's DataView element replaces nothing in the caller's object:
        /// it becomes a new DataView in the result. The handler is invoked directly instead of
        /// through processDataResult.
        /// </summary>
        public void SaveDataView(DataView dataView, DataResultHandler<DataView> dataResultHandler, bool isNew = false)
        {
            string commandName = CommandHelper.GetCommandName(PlatformFeature.DataView, DataViewCommand.Save);

            DataViewLoader loader = new DataViewLoader();
            Command command = new Command(commandName);
            command.AddParameter("DataViewXml", StringHelper.XmlEncode(loader.CreateXml(dataView).ToString()));

            if (isNew)
            {
                command.AddParameter("SaveMode", "New");
            }

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<DataView> dataResult = new DataResult<DataView>(commandResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    XElement dataViewXElement = commandResult.ResultXml.Element("DataView");
                    dataResult.Result = loader.CreateFromXml(dataViewXElement);
                }

                dataResultHandler(dataResult);

            });
        }


        /// <summary>
        /// Mirrors the SaveDataView callback: it parses the DataView element on success and then
        /// routes the result through processDataResult.
        /// </summary>
        private void getDataViewCompleted(ExecuteResult executeResult, DataResultHandler<DataView> dataResultHandler)
        {
            DataResult<DataView> dataResult = new DataResult<DataView>(executeResult);

            if (dataResult.CompletedWithoutErrors)
            {
                XElement dataViewXElement = executeResult.ResultXml.Element("DataView");
                DataViewLoader loader = new DataViewLoader();
                dataResult.Result = loader.CreateFromXml(dataViewXElement);
            }

            processDataResult<DataView>(dataResult, dataResultHandler);
        }

        /// <summary>
        /// Fetches views and their definitions together. On success, the DataViewConfiguration
        /// element of the reply is parsed into one configuration object.
        /// </summary>
        public void GetDataViewConfiguration(long partitionId, string appName, string dataViewName, DataResultHandler<DataViewConfiguration> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.DataView, DataViewCommand.GetViewsAndDefinitions);
            command.AddParameter("DataViewName", dataViewName);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {
                DataResult<DataViewConfiguration> dataResult = new DataResult<DataViewConfiguration>(commandResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    DataViewConfigurationLoader loader = new DataViewConfigurationLoader();
                    dataResult.Result = loader.CreateFromXml(commandResult.ResultXml.Element("DataViewConfiguration"));
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Get data view configuration async.
        /// </summary>
        /// <param name="partitionId">Partition id.</param>
        /// <param name="appName">App name.</param>
        /// <param name="dataViewName">Data view name.</param>
        /// <returns>A task containing the data result.</returns>
        public Task<DataResult<DataViewConfiguration>> GetDataViewConfigurationAsync(long partitionId, string appName, string dataViewName)
        {
            // The task completes only when the callback runs, and it always completes with a
            // result. Command errors arrive inside the DataResult instead of as a faulted task.
            TaskCompletionSource<DataResult<DataViewConfiguration>> tcs = new TaskCompletionSource<DataResult<DataViewConfiguration>>();

            this.GetDataViewConfiguration(partitionId, appName, dataViewName, delegate(DataResult<DataViewConfiguration> dataResult)
            {
                tcs.SetResult(dataResult);
            });

            return tcs.Task;
        }

        /// <summary>
        /// The key is sent as its string form. On success, Result is the text of the reply's Status
        /// element, and it stays unset when that element is absent.
        /// </summary>
        public void DeleteDefinition(EntityKey dataViewEntityKey, DataResultHandler<string> dataResultHandler)
        {
            Command command = new Command(CommandHelper.GetCommandName(PlatformFeature.DataView, DataViewCommand.DeleteDefinition));
            command.AddParameter("EntityKey", dataViewEntityKey.ToString());
            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult commandResult)
            {

                DataResult<string> dataResult = new DataResult<string>(commandResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    XElement deleteResult = commandResult.ResultXml.Element("Status");
                    if (deleteResult != null)
                    {
                        dataResult.Result = deleteResult.Value;
                    }
                }
                processDataResult<string>(dataResult, dataResultHandler);

            });
        }

        /// <summary>
        /// On success, the Files element is parsed into file items using the session from Settings.
        /// Without that element, Result is left unset.
        /// </summary>
        public void GetChartViews(long partitionId, string appName, DataResultHandler<List<FileItem>> resultHandler)
        {
            Command command = new Command(PlatformFeature.DataView, DataViewCommand.GetChartViews);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("AppName", appName);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                DataResult<List<FileItem>> dataResult = new DataResult<List<FileItem>>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    FileItemLoader loader = new FileItemLoader(this.Settings.Session);
                    XElement files = executeResult.ResultXml.Element("Files");
                    if (files != null)
                    {
                        dataResult.Result = loader.CreateListFromXml(files).ToList();
                    }
                }
                processDataResult(dataResult, resultHandler);
            });
        }
    }
}
