/*
 * Calls the project file manager service through the kpiClient base. Each method builds a route
 * with CreateDefaultRoute, fills named placeholders with AddRouteValue, sends it through
 * CreateServiceCall with Get or Post and returns the deserialized reply. None of these methods
 * supplies domainKey or projectId itself. Methods that take forFileSync swap the template's
 * leading v1/ for fileSync/. The marker calls fetch changes after a given marker, while the other
 * calls list, add, fetch, rename, copy, move, delete or set access on folders and files.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.file;
using alnevan.galnelio.hub.definition.folder;
using alnevan.galnelio.kpi.domain.projects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.filemanager
{
    public class kpiFileManagerClient : kpiClient
    {
        public kpiFileManagerClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        /// <summary>
        /// Returns the service's bool answer from the checklockedfile route for this folder and
        /// file name.
        /// </summary>
        public async Task<bool> CheckFileLocked(long folderId, string fileName)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/checklockedfile/{fileName=fileName}");
            route.AddRouteValue("folderId", folderId.ToString());
            route.AddRouteValue("fileName", fileName);

            return await CreateServiceCall(route, 5).Get<bool>();
        }
        /// <summary>
        /// forFileSync picks the fileSync/ template over the v1/ one, and both read the project
        /// listing as one ListFiles.
        /// </summary>
        public async Task<ListFiles> All(bool forFileSync = false)
        {
            var route = new kpiRoute("");
            if (forFileSync)
            {
                route = CreateDefaultRoute("fileSync/domains/{domainKey}/projects/{projectId}/filemanager/all");
            }
            else
            {
                route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/all");
            }
            return await CreateServiceCall(route, 5).Get<ListFiles>();
        }
        /// <summary>
        /// Lists a single folder; specificPartitionId is the value that fills folderId.
        /// </summary>
        public async Task<ListFiles> Files(long specificPartitionId, bool forFileSync = false)
        {
            var route = new kpiRoute("");
            if (forFileSync)
            {
                route = CreateDefaultRoute("fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/list");
            }
            else
            {
                route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/list/{paths=paths}");
            }
            route.AddRouteValue("folderId", specificPartitionId.ToString());
            return await CreateServiceCall(route, 5).Get<ListFiles>();
        }
        /// <summary>
        /// lastMarker goes into the route and resolveRelatedMarkers becomes an option value through
        /// bool.ToString, so true is sent as the text True and false as False.
        /// </summary>
        public async Task<ProjectMarkers> Markers(long lastMarker, bool resolveRelatedMarkers = false)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/markers/from/{lastMarker}");
            route.AddRouteValue("lastMarker", lastMarker.ToString());
            route.AddOptionValue("resolveRelatedMarkers", resolveRelatedMarkers.ToString());
            return await CreateServiceCall(route, 5).Get<ProjectMarkers>();
        }
        /// <summary>
        /// Serializes the whole list with Newtonsoft.Json and posts the JSON text as the body. The
        /// route has no domain or project placeholder, and each ProjectMarkerInfo carries its own
        /// EntityId and DomainKey. The reply maps string keys to ProjectMarkers.
        /// </summary>
        public async Task<Dictionary<string, ProjectMarkers>> BulkMarkers(List<ProjectMarkerInfo> projects)
        {
            var route = CreateDefaultRoute("v1/filemanager");

            string jsonProjectMarkerInfo = Newtonsoft.Json.JsonConvert.SerializeObject(projects).ToString();
            return await CreateServiceCall(route, 5).Post<Dictionary<string, ProjectMarkers>, String>(jsonProjectMarkerInfo);
        }
        public async Task<ProjectMarkers> HostMarkers(string host, IEnumerable<LastDomainPartitionMarker> lastProjectMarkers)
        {
            var route = CreateDefaultRoute("v1/fileSync/domains/{domainKey}/hosts/{host}/markers");
            // host.ToString throws on a null host before any request is sent.
            route.AddRouteValue("host", host.ToString());
            var call = CreateServiceCall(route, 5);

            HostMarkers hostMarkers = new HostMarkers();
            // The markers are copied into a new HostMarkers wrapper, which enumerates
            // lastProjectMarkers once; List.AddRange throws if it is null.
            hostMarkers.lastProjectMarkers.AddRange(lastProjectMarkers);

            return await call.Post<ProjectMarkers, HostMarkers>(hostMarkers);
        }
        /// <summary>
        /// Posts the stream as the body, passes the cancellation token through and returns the File
        /// record from the reply.
        /// </summary>
        public async Task<File> AddStreamed(long folderId, string fileName, Stream fileData, CancellationToken cancellationToken, bool forFileSync = false)
        {
            var route = new kpiRoute("");
            if(forFileSync)
            {
                route = CreateDefaultRoute("fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfile/{fileName=fileName}");
            }
            else
            {
                route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfile/{fileName=fileName}");
            }
            route.AddRouteValue("folderId", folderId.ToString());
            route.AddRouteValue("fileName", fileName);
            return await CreateServiceCall(route, 240).Post<File, Stream>(fileData, cancellationToken);
        }
        /// <summary>
        /// Uses the same routes as Get but returns the reply from GetStream as a Stream instead of
        /// a byte array.
        /// </summary>
        public async Task<Stream> GetStreamed(long folderId, long fileId, CancellationToken cancellationToken = default, bool forFileSync = false)
        {
            var route = new kpiRoute("");
            if (forFileSync)
            {
                route = CreateDefaultRoute("fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/stream");
            }
            else
            {
                route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/stream");
            }
            route.AddRouteValue("folderId", folderId.ToString());
            route.AddRouteValue("fileId", fileId.ToString());
            return await CreateServiceCall(route, 240).GetStream(cancellationToken);
        }
        /// <summary>
        /// Uses the same routes as AddStreamed, with the content given as a byte array already held
        /// in memory.
        /// </summary>
        public async Task<File> Add(long folderId, string fileName, byte[] fileData, CancellationToken cancellationToken, bool forFileSync = false)
        {
            var route = new kpiRoute("");
            if (forFileSync)
            {
                route = CreateDefaultRoute("fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfile/{fileName=fileName}");
            }
            else
            {
                route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfile/{fileName=fileName}");
            }
            route.AddRouteValue("folderId", folderId.ToString());
            route.AddRouteValue("fileName", fileName);
            return await CreateServiceCall(route, 240).Post<File, byte[]>(fileData, cancellationToken);
        }
        /// <summary>
        /// Works like Add without the fileSync choice, and adds revisionNumber and sheetNumber as
        /// two more route segments.
        /// </summary>
        public async Task<File> AddControlled(long folderId, string fileName, string revisionNumber, string sheetNumber, byte[] fileData, CancellationToken cancellationToken)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addcontrolled/{fileName=fileName}/{revisionNumber=revisionNumber}/{sheetNumber=sheetNumber}");
            route.AddRouteValue("folderId", folderId.ToString());
            route.AddRouteValue("fileName", fileName);
            route.AddRouteValue("revisionNumber", revisionNumber);
            route.AddRouteValue("sheetNumber", sheetNumber);
            return await CreateServiceCall(route, 240).Post<File, byte[]>(fileData, cancellationToken);
        }
        /// <summary>
        /// The parent id fills folderId, the new name goes into the route and the reply is read as
        /// a Folder.
        /// </summary>
        public async Task<Folder> AddFolder(long parentFolderId, string folderName)
        {
            var route = new kpiRoute("");
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfolder/{folderName=folderName}");
            route.AddRouteValue("folderId", parentFolderId.ToString());
            route.AddRouteValue("folderName", folderName);
            return await CreateServiceCall(route, 5).Post<Folder>();
        }
        /// <summary>
        /// Same as AddFolder, but on the add/controlled route.
        /// </summary>
        public async Task<Folder> AddControlledFolder(long parentFolderId, string folderName)
        {
            var route = new kpiRoute("");
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/add/controlled/{folderName=folderName}");
            route.AddRouteValue("folderId", parentFolderId.ToString());
            route.AddRouteValue("folderName", folderName);
            return await CreateServiceCall(route, 5).Post<Folder>();
        }
        /// <summary>
        /// enabled is sent as the text True or False through bool.ToString; the string reply is
        /// awaited and discarded.
        /// </summary>
        public async Task SetFileSyncFolderEnabled(long folderId, bool enabled)
        {
            var route = new kpiRoute("");
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/enable/{enabled=enabled}");
            route.AddRouteValue("folderId", folderId.ToString());
            route.AddRouteValue("enabled", enabled.ToString());
            await CreateServiceCall(route, 5).Post<string>();
        }
        /// <summary>
        /// Same as SetFileSyncFolderEnabled, keyed by file id instead of folder id.
        /// </summary>
        public async Task SetFileSyncFileEnabled(long fileId, bool enabled)
        {
            var route = new kpiRoute("");
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/enable/{enabled=enabled}");
            route.AddRouteValue("fileId", fileId.ToString());
            route.AddRouteValue("enabled", enabled.ToString());
            await CreateServiceCall(route, 5).Post<string>();
        }
        /// <summary>
        /// Posts with no body and discards the string reply.
        /// </summary>
        public async Task DeleteFolder(long folderId)
        {
            var route = new kpiRoute("");
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/delete");
            route.AddRouteValue("folderId", folderId.ToString());
            await CreateServiceCall(route, 5).Post<string>();
        }
        /// <summary>
        /// Both the file id and its parent folder id go into the route.
        /// </summary>
        public async Task DeleteFile(long parentFolderId, long fileEntityId)
        {
            var route = new kpiRoute("");
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/delete");
            route.AddRouteValue("fileId", fileEntityId.ToString());
            route.AddRouteValue("folderId", parentFolderId.ToString());
            await CreateServiceCall(route, 5).Post<string>();
        }
        /// <summary>
        /// Uses the same routes as GetStreamed, but reads the whole reply into one byte array.
        /// </summary>
        public async Task<byte[]> Get(long folderId, long fileId, CancellationToken cancellationToken = default, bool forFileSync = false)
        {
            var route = new kpiRoute("");
            if (forFileSync)
            {
                route = CreateDefaultRoute("fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/stream");
            }
            else
            {
                route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/stream");
            }
            route.AddRouteValue("folderId", folderId.ToString());            
            route.AddRouteValue("fileId", fileId.ToString());
            return await CreateServiceCall(route, 240).Get<byte[]>(cancellationToken);
        }
        /// <summary>
        /// Returns the service's Result for renaming the file to newFileName.
        /// </summary>
        public async Task<Result> RenameFile(long sourceFileId, string newFileName)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/rename/{newFileName=newFileName}");
            route.AddRouteValue("fileId", sourceFileId.ToString());
            route.AddRouteValue("newFileName", newFileName);
            return await CreateServiceCall(route, 5).Post<Result>();
        }
        public async Task<Result> RenameFolder(long sourceFolderId, string newFolderName)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/rename/{newFolderName=newFolderName}");
            route.AddRouteValue("folderId", sourceFolderId.ToString());
            route.AddRouteValue("newFolderName", newFolderName);
            return await CreateServiceCall(route, 5).Post<Result>();
        }
        /// <summary>
        /// The target folder id goes into the route and options is sent as the POST body. MoveFiles
        /// has the same shape on the move route.
        /// </summary>
        public async Task<Result> CopyFiles(long targetFolderId, CopyMoveFilesOptions options)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/copy/to/{targetFolderId=targetFolderId}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route, 5).Post<Result, CopyMoveFilesOptions>(options);
        }
        public async Task<Result> MoveFiles(long targetFolderId, CopyMoveFilesOptions options)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/move/to/{targetFolderId=targetFolderId}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route, 5).Post<Result, CopyMoveFilesOptions>(options);
        }
        /// <summary>
        /// targetFileName fills the fileName placeholder, and options is the POST body.
        /// </summary>
        public async Task<Result> CombineFiles(long targetFolderId, string targetFileName, CombineFilesOptions options)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/combine/to/{targetFolderId}/{fileName=fileName}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            route.AddRouteValue("fileName", targetFileName);
            return await CreateServiceCall(route, 5).Post<Result, CombineFilesOptions>(options);
        }
        /// <summary>
        /// Returns the service's bool for moving this file into targetFolderId, and moves nothing
        /// itself.
        /// </summary>
        public async Task<bool> CanMoveFile(long sourceFileId, long targetFolderId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/can/move/file/to/{targetFolderId=targetFolderId}");
            route.AddRouteValue("fileId", sourceFileId.ToString());
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route, 5).Post<bool>();
        }
        /// <summary>
        /// Wraps the arguments in a FileSyncBulkMoveInfo as the POST body and returns the list of
        /// ids from the reply.
        /// </summary>
        public async Task<List<long>> TryMoveBulk(long destination, List<long> entities, bool isDirectory)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/trymovebulk");
            return await CreateServiceCall(route, 5).Post<List<long>, FileSyncBulkMoveInfo>(new FileSyncBulkMoveInfo(destination, entities, isDirectory));
        }
        /// <summary>
        /// Only the target folder goes into the route; no source folder id is sent.
        /// </summary>
        public async Task<bool> CanMoveFolder(long targetFolderId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/can/move/folder/to/{targetFolderId=targetFolderId}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route, 5).Post<bool>();
        }
        /// <summary>
        /// isDirectory is passed to AddRouteValue as a bool rather than as text, unlike the other
        /// flags in this class.
        /// </summary>
        public async Task<bool> CanRenameFileFolder(long sourceFileId, bool isDirectory)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/can/rename/{isDirectory=isDirectory}");
            route.AddRouteValue("fileId", sourceFileId.ToString());
            route.AddRouteValue("isDirectory", isDirectory);
            return await CreateServiceCall(route, 5).Post<bool>();
        }
        /// <summary>
        /// sourceFileId fills folderId, so it must hold the id of the folder being moved.
        /// </summary>
        public async Task<Result> MoveFolder(long sourceFileId, long targetFolderId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/move/to/{targetFolderId=targetFolderId}");
            route.AddRouteValue("folderId", sourceFileId.ToString());
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route, 5).Post<Result>();
        }
        /// <summary>
        /// Reads the project's info from a route without the filemanager segment.
        /// </summary>
        public async Task<ProjectInfo> ProjectInfo()
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/info");
            return await CreateServiceCall(route, 5).Get<ProjectInfo>();
        }
        /// <summary>
        /// entityfileId and entityDef fill the route, and each CompareFileTarget in the reply
        /// carries a relationship value.
        /// </summary>
        public async Task<List<CompareFileTarget>> FileCompareInfo(long entityfileId, string entityDef)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/entityFile/{entityfileId}/{entityDef}");
            route.AddRouteValue("entityfileId", entityfileId.ToString());
            route.AddRouteValue("entityDef", entityDef);
            return await CreateServiceCall(route, 5).Get<List<CompareFileTarget>>();
        }
        /// <summary>
        /// Posts options as the body to the extract route of the given file and returns the Result.
        /// </summary>
        public async Task<Result> ExtractData(long sourceFileId, ExtractDataOptions options)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/extract");
            route.AddRouteValue("fileId", sourceFileId.ToString());
            return await CreateServiceCall(route, 5).Post<Result, ExtractDataOptions>(options);
        }
        // folder access
        public async Task<Result> SetFolderAccess(long folderId, FolderAccessOptions options)
        {
            // The folder access calls use v2 routes, and options is the POST body.
            var route = CreateDefaultRoute("v2/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/access/set");
            route.AddRouteValue("folderId", folderId.ToString());
            return await CreateServiceCall(route, 5).Post<Result, FolderAccessOptions>(options);
        }

        /// <summary>
        /// Returns the folder's access entries as a list of FolderAccessItemGroup objects.
        /// </summary>
        public async Task<List<FolderAccessItemGroup>> GetFolderAccess(long folderId)
        {
            var route = CreateDefaultRoute("v2/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/access/get");
            route.AddRouteValue("folderId", folderId.ToString());
            return await CreateServiceCall(route, 5).Get<List<FolderAccessItemGroup>>();
        }

        /// <summary>
        /// Pairs a stream with a length given by its creator. The setters are protected, so outside
        /// code sets both only through the constructor, which does not check one against the other.
        /// </summary>
        public class StreamByGuidResult
        {
            public Stream Stream { get; protected set; }
            public long StreamLength { get; protected set; }
            public StreamByGuidResult(Stream stream, long streamLength)
            {
                Stream = stream;
                StreamLength = streamLength;
            }
        }
    }
}
