namespace alnevan.galnelio.import
{
    using common;
    using command;
    using controller;
    using System;
    using service.execute;

    /// <summary>
    /// Controller to support making Import requests
    /// </summary>
    public class ImportController : ControllerBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="settings">Controller Settings</param>
        /// <param name="controllerState">Controller State</param>
        public ImportController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        /// <summary>
        /// Import File
        /// </summary>
        /// <param name="batchDomainKey">Batch Domain Key</param>
        /// <param name="batchId">Batch Id</param>
        /// <param name="partitionId">User Partition</param>
        /// <param name="dataSource">File Path</param>
        /// <param name="userOsCultureCode">Os CultureCode</param>
        /// <param name="resultHandler">Callback func with Results</param>
        public void Import(string batchDomainKey, string batchId, long partitionId, string dataSource, string userOsCultureCode, ExecuteResultHandler resultHandler)
        {
            // StartImport is shared with ImportDocument; this overload sends DataSource where that
            // one sends Document.
            var command = new Command(PlatformFeature.Import, ImportCommand.StartImport);
            // Parameter names are strings the server matches on, so they must not be renamed here
            // alone.
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("DataSource", dataSource);
            command.AddParameter("BatchDomainKey", batchDomainKey);
            command.AddParameter("BatchId", batchId);
            command.AddParameter("UserOsCultureCode", userOsCultureCode);

            var req = new CommandController(Settings, State);
            // The call does not return the result here; the handler gets it once
            // processExecuteResult has handled the command result.
            req.ExecuteCommand(command, (commandResult) => { processExecuteResult(commandResult, resultHandler); });
        }

        /// <summary>
        /// Get Import Status
        /// </summary>
        /// <param name="batchDomainKey">Batch Domain Key</param>
        /// <param name="batchId">Batch Id</param>
        /// <param name="resultHandler">Callback func with Results</param>
        public void GetStatus(string batchDomainKey, string batchId, ExecuteResultHandler resultHandler)
        {
            // Status is looked up only by batch domain key and batch id, so both must match the
            // values given to the import.
            var command = new Command(PlatformFeature.Import, ImportCommand.CheckImportStatus);
            command.AddParameter("BatchDomainKey", batchDomainKey);
            command.AddParameter("BatchId", batchId);

            var req = new CommandController(Settings, State);
            req.ExecuteCommand(command, (commandResult) => { processExecuteResult(commandResult, resultHandler); });
        }

        /// <summary>
        /// Import Document
        /// </summary>
        /// <param name="batchDomainKey">Batch Domain Key</param>
        /// <param name="batchId">Batch Id</param>
        /// <param name="partitionId">User Partition</param>
        /// <param name="document">New Document</param>
        /// <param name="originalFilePath">Original File Path</param>
        /// <param name="projectIncludeResponsibleParties">Include Project Responsible Parties</param>
        /// <param name="userOsCultureCode">User Os CultureCode</param>
        /// <param name="resultHandler">Callback func with Results</param>
        /// <param name="importEngineFlag">Import Engine Flag</param>
        public void ImportDocument(string batchDomainKey, string batchId, long partitionId, string document,
                                    string originalFilePath, Boolean projectIncludeResponsibleParties,
                                    string userOsCultureCode, ExecuteResultHandler resultHandler, string importEngineFlag = null)
        {
            var command = new Command(PlatformFeature.Import, ImportCommand.StartImport);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("Document", document);
            command.AddParameter("BatchDomainKey", batchDomainKey);
            command.AddParameter("BatchId", batchId);
            command.AddParameter("OriginalFilePath", originalFilePath);
            command.AddParameter("ProjectIncludeResponsibleParties", projectIncludeResponsibleParties);
            // ImportEngineFlag is always added, even when it is null by default.
            command.AddParameter("ImportEngineFlag", importEngineFlag);
            command.AddParameter("UserOsCultureCode", userOsCultureCode);

            var req = new CommandController(Settings, State);
            req.ExecuteCommand(command, (commandResult) => { processExecuteResult(commandResult, resultHandler); });
        }
    }
}
