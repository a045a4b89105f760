/*
 * Exposes file operations of the service in two styles. Most methods build a Command with named
 * parameters and run it through a new CommandController. When the command reports no errors, they
 * turn the XML result into a typed value, and in either case they hand the DataResult to the
 * handler through the base class. Stream download uses HttpWebRequest's Begin/End pattern. The zip
 * download methods await an AsyncHttpClient POST whose reply is XML describing a FileItem.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.command;
using System.Net;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service;
using System.IO;
using alnevan.galnelio.context;
using alnevan.galnelio.session;
using alnevan.galnelio.net;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// This class has methods for working with Alnevan files.
    /// </summary>
    public class FileController : ControllerBase
    { 
        /// <summary>
        /// The Alnevan File Controller constructor.
        /// </summary>
        /// <param name="settings">this parameter is the server connection settings.</param>
        public FileController(ControllerSettings settings, ControllerState controllerState, ContextParameterCollection contextParameters = null)
            : base(settings, controllerState, contextParameters) 
        {
        }

        /// <summary>
        /// To get the details of the file which are marked up
        /// </summary>
        /// <param name="fileGuid">GUID of the file id</param>
        public void GetMarkup(Guid fileGuid, DataResultHandler<GetMarkupResult> dataResultHandler)
        {
            // Each call builds a new command and controller; nothing is kept between calls.
            Command c = new Command(PlatformFeature.DomainFile, DomainFileCommand.GetMarkup);
            c.AddParameter("FileGuid", fileGuid);
 
            CommandController sc = new CommandController(this.Settings, State);

            sc.ExecuteCommand(c, executeResult =>
            {
                DataResult<GetMarkupResult> dataResult = new DataResult<GetMarkupResult>(executeResult);
  
                // On errors Result stays unset, and the DataResult is still passed on to the
                // handler.
                if (executeResult.CompletedWithoutErrors)
                {
                    XElement x;
                    GetMarkupResult r;

                    // The result is read from the GetMarkupResult child element of the command's
                    // XML.
                    x = executeResult.ResultXml.Element("GetMarkupResult");
                    r = new GetMarkupResultLoader().CreateFromXml(x);
                    dataResult.Result = r;
                }

                base.processDataResult<GetMarkupResult>(dataResult, dataResultHandler);
            });                
        }

        /// <summary>
        /// To create a copy of the file in CDE
        /// </summary>
        /// <param name="sourceGuid">GUID of source file</param>
        /// <param name="destinationDomainKey">DomainKey of destination folder</param>
        /// <param name="destinationDomainProfileKey">ProfileKey of destination folder</param>
        /// <param name="destinationPartition">Partitionkey of destination folder</param>
        /// <param name="fileName">OriginalFile name</param>
        public void CreateFileFromGuid(String sourceGuid,
                                       String destinationDomainKey,
                                       String destinationDomainProfileKey,
                                       long destinationPartition,
                                       String newFileName,
                                       DataResultHandler<String> resultHandler,
                                       string fileName           = null,
                                       string fileBatchId        = null,
                                       string fileBatchDomainKey = null)
        {
            Command c = new Command(PlatformFeature.DomainFile, DomainFileCommand.CreateFileFromGuid);

            // Parameters are added as given; the three optional ones are added even when left
            // null.
            c.AddParameter("SourceFileGuid",        sourceGuid);
            c.AddParameter("DestinationDomainKey",  destinationDomainKey);
            c.AddParameter("DestinationProfileKey", destinationDomainProfileKey);
            c.AddParameter("DestinationPartition",  destinationPartition);
            c.AddParameter("NewFileName",           newFileName);
            c.AddParameter("FileName",              fileName);
            c.AddParameter("FileBatchId",           fileBatchId);
            c.AddParameter("FileBatchDomainKey",    fileBatchDomainKey);

            CommandController sc = new CommandController(this.Settings, State);

            sc.ExecuteCommand(c, executeResult =>
            {
                // Result is the concatenated text of the result XML and is set whether or not the
                // command succeeded.
                DataResult<String> dataResult = new DataResult<String>(executeResult)
                {
                    Result = executeResult.ResultXml.Value
                };
  
                base.processDataResult<String>(dataResult, resultHandler);
                
            });
        }

        /// <summary>
        /// Renames the file to a new name
        /// </summary>
        /// <param name="entityKeyParameters">key parameters of the file</param>
        /// <param name="newFileName">new name of the file</param>
        public void RenameFile(Dictionary<String, String> entityKeyParameters, String newFileName, ResultHandler resultHandler)
        {
            Command c = new Command(PlatformFeature.DomainFile, DomainFileCommand.RenameFile);
            // Every dictionary entry becomes a command parameter of the same name, so the caller's
            // keys identify the file; NewFileName is added after them.
            foreach (KeyValuePair<String, String> key in entityKeyParameters)
            {
                c.AddParameter(key.Key,  key.Value);
            }
            c.AddParameter("NewFileName",  newFileName);
            CommandController sc = new CommandController(this.Settings, State);
            sc.ExecuteCommand(c, executeResult =>
            {
                // No payload is expected; the handler receives only success or errors.
                base.processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Renames the folder to specified name
        /// </summary>
        /// <param name="entityKeyParameters"></param>
        /// <param name="newFoldername"></param>
        /// <param name="resultHandler"></param>
        public void RenameFolder(Dictionary<String, String> entityKeyParameters, String newFoldername, ResultHandler resultHandler)
        {
            Command c = new Command(PlatformFeature.DomainFile, DomainFileCommand.RenameFolder);
            // Same key copying as RenameFile, followed by NewFolderName.
            foreach (KeyValuePair<String, String> key in entityKeyParameters)
            {
                 c.AddParameter(key.Key,  key.Value);
            }
            c.AddParameter("NewFolderName", newFoldername);
            CommandController sc = new CommandController(this.Settings, State);
            sc.ExecuteCommand(c, executeResult =>
            {
                base.processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Get the file based in the file id
        /// </summary>
        /// <param name="fileId">ID of the file</param>
        public void GetFileItem(long fileId, DataResultHandler<FileItem> dataResultHandler)
        {
            Command c = new Command(PlatformFeature.DomainFile, DomainFileCommand.GetFileItem);
            
            // The id is sent as its decimal string.
            c.AddParameter("FileId", fileId.ToString());

            CommandController sc = new CommandController(this.Settings, State);
			sc.ExecuteCommand(c, result =>
			{
                DataResult<FileItem> dr = new DataResult<FileItem>(result);

				if (result.CompletedWithoutErrors)
				{
					// Parsed from the File child element; unlike in the zip methods, the loader
					// here is given the session.
					XElement x = result.ResultXml.Element("File");
					FileItem fdp = new FileItemLoader(Settings.Session).CreateFromXml(x);
					dr.Result = fdp;
				}
                
                base.processDataResult<FileItem>(dr, dataResultHandler);
            });
        }

        /// <summary>
        /// Downloads the file content from the server
        /// using the given FileItem parameters. The actual results
        /// are delivered via the specified dataResultHandler.
        /// </summary>
        /// <param name="fileItem">FileItem that defines the transfer</param>
        /// <param name="dataResultHandler">DataResultHandler to delivery results to</param>
        public void GetFileStream(FileItem fileItem, DataResultHandler<Stream> dataResultHandler)
        {
            // The binary URI is built from the FileItem and the session; no method or headers are
            // set, so the request is a plain GET.
            String uri = FileHelper.CreateBinaryUri(fileItem, Settings.Session);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);

            // BeginGetResponse returns at once; the handler is called later from the callback, on
            // whatever thread completes the request.
            request.BeginGetResponse(result =>
                {
                    DataResult<Stream> dataResult = new DataResult<Stream>();

                    // An AsyncCallback normally runs after completion, so this branch is a guard
                    // that passes on an empty DataResult.
                    if (!result.IsCompleted)
                    {
                        base.processDataResult<Stream>(dataResult, dataResultHandler);
                    }
                    else
                    {
                        webRequestResponseHandler(request, result, dataResult, dataResultHandler);
                    }
                }, null);
        }

        public async Task<DataResult<FileItem>> GetZipDownloadReferencesFileAsync(string resourcesId, string resourceName)
        {
            // ContextParameters must be set, since its AppName is read directly here.
            String uri = FileHelper.CreateDownloadReferencesZipUri(resourceName, this.Settings.Session, this.ContextParameters.AppName);
            AsyncHttpClient client = new AsyncHttpClient(this.Settings.ServiceSettings.Timeout);
            // The resource id string is the POST body and is sent with the current session token.
            PostResult postResult = await client.PostAsync(Settings?.ServiceSettings.CurrentSessionToken(), uri, resourcesId);

            // A null postResult is returned as null rather than as a DataResult with errors, so
            // callers must check for null.
            if (postResult is null)
                return null;

            DataResult<String> dataResult = postResult.DataResult;

            // Only a successful, non-empty reply is parsed; XElement.Parse throws on text that is
            // not well-formed XML, and that exception leaves this method.
            if (dataResult.CompletedWithoutErrors && !String.IsNullOrEmpty(dataResult.Result))
            {
                FileItem fileItem = new FileItemLoader().CreateFromXml(XElement.Parse(dataResult.Result));
                return new DataResult<FileItem>(fileItem);
            }
            else
            {
                // Otherwise the FileItem result is built from the string DataResult instead of
                // from parsed XML.
                return new DataResult<FileItem>(dataResult);
            }
        }

        public async Task<DataResult<FileItem>> GetZipDownloadFileAsync(string resourcesId, bool includeMarkups, string resourceName)
        {
            // Same flow as GetZipDownloadReferencesFileAsync, with includeMarkups passed to the
            // URI builder.
            String uri = FileHelper.CreateDownloadZipUri(resourceName, includeMarkups, this.Settings.Session, this.ContextParameters.AppName);
            AsyncHttpClient client = new AsyncHttpClient(this.Settings.ServiceSettings.Timeout);
            PostResult postResult = await client.PostAsync(Settings?.ServiceSettings.CurrentSessionToken(), uri, resourcesId);

            if (postResult is null)
                return null;

            DataResult<String> dataResult = postResult.DataResult;

            if (dataResult.CompletedWithoutErrors && !String.IsNullOrEmpty(dataResult.Result))
            {
                FileItem fileItem = new FileItemLoader().CreateFromXml(XElement.Parse(dataResult.Result));
                return new DataResult<FileItem>(fileItem);
            }
            else
            {
                return new DataResult<FileItem>(dataResult);
            }
        }

        public async Task<DataResult<FileItem>> GetZipDownloadFileWithManifestAsync(alnevan.galnelio.hub.definition.file.FileDownloadManifest downloadManifest, string resourceName)
        {
            // ContextParameters?. tolerates a missing context here by passing a null app name to
            // the URI builder.
            String uri = FileHelper.CreateDownloadZipWithManifestUri(resourceName, this.Settings.Session, this.ContextParameters?.AppName);
            AsyncHttpClient client = new AsyncHttpClient(this.Settings.ServiceSettings.Timeout);
            // The manifest's Definition is the POST body in place of a resource id string.
            PostResult postResult = await client.PostAsync(Settings?.ServiceSettings.CurrentSessionToken(), uri, downloadManifest.Definition);

            if (postResult is null)
                return null;

            DataResult<String> dataResult = postResult.DataResult;

            if (dataResult.CompletedWithoutErrors && !String.IsNullOrEmpty(dataResult.Result))
            {
                FileItem fileItem = new FileItemLoader().CreateFromXml(XElement.Parse(dataResult.Result));
                return new DataResult<FileItem>(fileItem);
            }
            else
            {
                return new DataResult<FileItem>(dataResult);
            }
        }

        /// <summary>
        /// Handles the asynchronous response from the server.
        /// </summary>
        /// <param name="webRequestResult"></param>
        private void webRequestResponseHandler(WebRequest request, IAsyncResult webRequestResult, DataResult<Stream> dataResult, DataResultHandler<Stream> dataResultHandler)
        {
            try
            {
                // EndGetResponse throws on HTTP error statuses. The finally block still delivers
                // the result to the handler, with a null stream.
                WebResponse response = request.EndGetResponse(webRequestResult);
                // The response stream is handed to the handler still open; closing it is left to
                // whoever receives it.
                Stream stream = response.GetResponseStream();
                dataResult.Result = stream;
            }
            catch (WebException e)
            {
                dataResult.AddError(new alnevan.galnelio.message.ExceptionErrorMessage(e));
                // An error status still comes with a response, and no one else receives it, so it
                // is closed here to release the connection.
                if (e.Response != null)
                {
                    e.Response.Close();
                }
            }
            finally
            {
                // Exceptions other than WebException are not caught, but the handler is still
                // called before they propagate.
                base.processDataResult<Stream>(dataResult, dataResultHandler);
            }
        }
   }
}
