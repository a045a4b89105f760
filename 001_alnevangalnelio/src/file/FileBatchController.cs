/*
 * Creates and queries file batches on the server. CreateBatch sends the file count and XML-encoded
 * names in a start-batch request. It then matches the returned file ids and optional upload URLs
 * with the request's files by position to build a FileBatch, and CreateBatchAsync wraps that
 * callback in a Task. CheckConflicts runs a named command and reads a per-file lock state from its
 * result XML, and CreateMergeListXml builds the merge list XML. Results reach callers through
 * processDataResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace alnevan.galnelio.file {
    public class FileBatchController : ControllerBase {

        public FileBatchController(ControllerSettings settings, ControllerState controllerState, ContextParameterCollection contextParameters) : base(settings, controllerState, contextParameters) {

        }

        public void CreateBatch(CreateBatchRequest createBatchRequest, DataResultHandler<FileBatch> dataResultHandler) {
            StartBatchRequest startBatchRequest = new StartBatchRequest()
            {
                FileCount = createBatchRequest.FileList.Count
            };

            // Names are XML-encoded for the request only; the FileBatchFile objects built below
            // keep the raw names.
            List<string> fileNameList = createBatchRequest.FileList.Select(file => file.Name.XmlEncode()).ToList();
            startBatchRequest.Files = fileNameList;

            DomainResourceServiceFactory.CreateResourceService(Settings.ServiceSettings).StartBatchRequest(startBatchRequest, (startBatchDataResult) => {
                // Result stays unset unless the service call completed without errors, and the
                // handler is called in either case.
                DataResult<FileBatch> batchDataResult = new DataResult<FileBatch>(startBatchDataResult);

                if (batchDataResult.CompletedWithoutErrors) {
                    StartBatchResult startBatchResult = startBatchDataResult.Result;

                    FileBatchFile[] fileArray = new FileBatchFile[startBatchResult.FileIds.Count];
                    // Entries are matched by index: the i-th id, and the i-th upload URL when a
                    // URL list exists, belong to the i-th request file. The server's ids must
                    // therefore follow the order of the names sent, and FileList needs at least as
                    // many entries as FileIds.
                    for (int i = 0; i < startBatchResult.FileIds.Count; i++) {
                        string fileName = createBatchRequest.FileList[i].Name;
                        Stream fileDataStream = createBatchRequest.FileList[i].DataStream;
                        bool disposeStream = createBatchRequest.FileList[i].DisposeStream;
                        string fileUniqueId = startBatchResult.FileIds[i];
                        // A null URL list gives every file a null UploadUrl.
                        string uploadUrl = startBatchResult.FileUploadUrls != null ? startBatchResult.FileUploadUrls[i] : null;
                        var preview = createBatchRequest.FileList[i].Preview;

                        fileArray[i] = new FileBatchFile(fileName, fileDataStream, startBatchResult.BatchId, fileUniqueId, uploadUrl, disposeStream, preview);
                    }

                    // The server's reply sets the batch domain key and the number of uploaders
                    // that StartUploads creates when threading is not synchronous.
                    FileBatch fileBatch = new FileBatch(startBatchResult.BatchDomainKey, startBatchResult.BatchId, Settings.ServiceSettings, startBatchResult.MaxConcurrentUploads, fileArray);

                    batchDataResult.Result = fileBatch;
                }

                processDataResult(batchDataResult, dataResultHandler);
            });
        }

        public Task<DataResult<FileBatch>> CreateBatchAsync(CreateBatchRequest createBatchRequest) {
            // The task completes with the DataResult when the callback fires, not with an
            // exception, so callers check the result for errors.
            var taskCompletionSource = new TaskCompletionSource<DataResult<FileBatch>>();
            CreateBatch(createBatchRequest, (dataResult) => {
                taskCompletionSource.SetResult(dataResult);
            });

            return taskCompletionSource.Task;
        }

        public void CheckConflicts(string batchDomainKey, string batchId, long partitionId, long entityId, string attributeName, string entityDefName,
                        DataResultHandler<IEnumerable<Tuple<string, State<EntityLock, EntityLockStateEnum>>>> dataResultHandler) {
            Command command = new Command("FileBatch.CheckForConflicts");
            command.AddParameter("BatchDomainKey", batchDomainKey);
            command.AddParameter("BatchId", batchId);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityId", entityId);
            command.AddParameter("EntityDefName", entityDefName);
            command.AddParameter("AttributeName", attributeName);

            CommandController commandController = new CommandController(Settings, State, ContextParameters);
            commandController.ExecuteCommand(command, delegate (ExecuteResult result) {
                DataResult<IEnumerable<Tuple<string, State<EntityLock, EntityLockStateEnum>>>> dataResult = new DataResult<IEnumerable<Tuple<string, State<EntityLock, EntityLockStateEnum>>>>(result);
                List<Tuple<string, State<EntityLock, EntityLockStateEnum>>> fileConflictList = new List<Tuple<string, State<EntityLock, EntityLockStateEnum>>>();
                if (dataResult.CompletedWithoutErrors) {
                    // Descendants finds FileConflict elements at any depth; a conflict without a
                    // State child is returned with a null lock state, and a successful call with
                    // no conflicts yields an empty list.
                    foreach (XElement fileConflictXElement in result.ResultXml.Descendants("FileConflict")) {
                        string fileName = fileConflictXElement.Attribute("Name").Value;
                        XElement stateXmlDataElement = fileConflictXElement.Element("State");
                        State<EntityLock, EntityLockStateEnum> entityLockState = null;
                        if (stateXmlDataElement != null) {
                            entityLockState = new StateLoader<EntityLock, EntityLockStateEnum>().CreateFromXml(stateXmlDataElement);
                        }

                        fileConflictList.Add(new Tuple<string, State<EntityLock, EntityLockStateEnum>>(fileName, entityLockState));
                    }
                    dataResult.Result = fileConflictList;
                }

                processDataResult(dataResult, dataResultHandler);
            }
            );
        }

        /// <summary>
        /// Creates Xml containing the list of files to be merged with the specified behavior for releaseing locks.
        /// </summary>
        /// <param name="mergeFileList">List of filenames and whether to release its lock</param>
        public static string CreateMergeListXml(IEnumerable<Tuple<string, bool>> mergeFileList) {
            // E.g. a single item ("report.pdf", true) gives a MergeFiles root holding one
            // MergeFile element with FileName="report.pdf" and Unlock="true", and an empty input
            // gives an empty MergeFiles element.
            XElement mergeFilesXml = new XElement("MergeFiles");
            foreach (Tuple<string, bool> item in mergeFileList) {
                mergeFilesXml.Add(new XElement("MergeFile", new XAttribute("FileName", item.Item1),
                                  new XAttribute("Unlock", item.Item2)));
            }

            return mergeFilesXml.ToString();
        }
    }
}
