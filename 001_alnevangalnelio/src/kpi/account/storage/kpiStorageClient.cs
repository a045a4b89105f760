namespace alnevan.galnelio.kpi.account.storage {
    using alnevan.galnelio.storage;
    using alnevan.galnelio.file;
    using System;
    using System.Threading.Tasks;
    using alnevan.galnelio.common;

    /// <summary>
    /// 
    ///  Methods for handling kds download and uploads.
    /// 
    /// </summary>
    public class kpiStorageClient : kpiClient {

        public kpiStorageClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient) {
        }

        /// <summary>
        /// Gets the URI for downloading the file from the KDS.
        /// </summary>
        /// <param name="storageId">ID of the storage container.</param>
        /// <param name="storageFileId">ID for the storage file.</param>
        /// <returns>String containing the download URI</returns>
        public string GetDownloadUri(long storageId, long storageFileId) {
            // Only builds the URL; no request is made.
            var route = getDownloadRoute(storageId, storageFileId);
            return CreateEndpoint(route).Url;
        }

        /// <summary>
        /// Get the uploaded storage file info.
        /// </summary>
        /// <param name="storageId">ID of the storage container.</param>
        /// <param name="storageFileId">ID for the storage file.</param>
        /// <returns>StorageFile</returns>
        public async Task<StorageFile> GetStorageFile(long storageId, long storageFileId) {
            var route = CreateDefaultRoute("host/account/storage/file/{storageId}/{id}");

            // Add optional route values
            route.AddRouteValue("storageId", storageId);
            // Both ids fill path placeholders, so their order matches the route template.
            route.AddRouteValue("id", storageFileId);

            // Make the request to the server
            return await CreateServiceCall(route).Get<StorageFile>();
        }

        /// <summary>
        /// Stream a file from the KDS.
        /// </summary>
        /// <param name="storageId">ID of the storage container.</param>
        /// <param name="storageFileId">ID for the storage file.</param>
        /// <returns>kpiHeaderedStream</returns>
        public async Task<kpiHeaderedStream> GetStreamedStorageFile(long storageId, long storageFileId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
            // Uses the same stream route as GetDownloadUri, so the URI and the stream refer to the
            // same content.
            var route = getDownloadRoute(storageId, storageFileId);

            // Make the request to the server
            return await CreateServiceCall(route, 4 * 60).GetHeaderedStream(cancellationToken);
        }

        /// <summary>
        /// Reads one byte range of a file. The range is sent in the POST body as a ChunkRequest,
        /// not in the URL.
        /// </summary>
        public async Task<kpiHeaderedStream> GetChunkedStorageFile(long storageId, long storageFileId, long chunkStart, int chunkLength, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {

            // Create a route to the KDS
            var route = CreateDefaultRoute("host/account/storage/chunk/{storageId}/{id}");

            // Add optional route values
            route.AddRouteValue("storageId", storageId);
            // A 4 * 60 = 240 timeout is passed, the same as for the full stream, because chunk
            // reads may also take a long time.
            route.AddRouteValue("id", storageFileId);

            // Make the request to the server
            return await CreateServiceCall(route, 4 * 60).PostAndGetHeaderedStream(new ChunkRequest() { Start = chunkStart, Length = chunkLength }, cancellationToken);
        }

        /// <summary>
        /// Route for streaming the object's file content.
        /// </summary>
        /// <remarks>Could be a source file as well as resource format.</remarks>
        private kpiRoute getDownloadRoute(long storageId, long storageFileId) {

            // Create a route to the KDS
            var route = CreateDefaultRoute("host/account/storage/stream/{storageId}/{id}");

            // Add optional route values
            route.AddRouteValue("storageId", storageId);
            // The route is shared by GetDownloadUri and GetStreamedStorageFile.
            route.AddRouteValue("id", storageFileId);
            return route;
        }

        /// <summary>
        /// Get the resource stream
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="storageFileId"></param>
        /// <param name="resourceFormat"></param>
        /// <returns></returns>
        public string ResourceStreamUri(long storageId, long storageFileId, ResourceFormat resourceFormat = ResourceFormat.Default) {
            var route = getResourceStreamRoute(storageId, storageFileId, resourceFormat);
            // The resulting URL contains the session token in its path, so it grants access as
            // this session.
            return CreateEndpoint(route).Url;
        }

        /// <summary>
        /// Get the file stream
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="storageFileId"></param>
        /// <param name="resourceFormat">ResourceFormat.Default returns the source file. </param>
        /// <param name="chunkStart">Byte range starting position</param>
        /// <param name="chunkLength">The total length of the requested resource, one frame worth</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<kpiHeaderedStream> GetFileStream(long storageId, long storageFileId, ResourceFormat resourceFormat = ResourceFormat.Default, long? chunkStart = null, int? chunkLength = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
            // No timeout is passed here, unlike the chunk and stream calls, so the call's default
            // applies.
            var route = getResourceStreamRoute(storageId, storageFileId, resourceFormat, chunkStart, chunkLength);
            return await CreateServiceCall(route).GetHeaderedStream(cancellationToken);
        }

        /// <summary>
        /// Gets the route for streaming the object's file content.
        /// </summary>
        /// <remarks>Could be source file or resource format based on the parameters.</remarks>
        /// <param name="storageId">ID of the storage container.</param>
        /// <param name="storageFileId">ID for the storage file.</param>
        /// <param name="resourceFormat">Resource format query parameter.</param>
        /// <param name="chunkStart">Byte range starting position</param>
        /// <param name="chunkLength">The total length of the requested resource, one frame worth</param>
        /// <returns></returns>
        private kpiRoute getResourceStreamRoute(long storageId, long storageFileId, ResourceFormat resourceFormat, long? chunkStart = null, int? chunkLength = null) {
            // Create a route to the KDS
            var route = CreateDefaultRoute("host/account/storage/getresourcestream/{storageId}/{id}/{resourceFormat}/{sessionToken}");

            // Add optional route values
            route.AddRouteValue("storageId", storageId);
            route.AddRouteValue("id", storageFileId);
            // The enum name is used as the path segment; for example, ResourceFormat.Default
            // becomes "Default". Renaming enum members changes the URL.
            route.AddRouteValue("resourceFormat", resourceFormat.ToString());
            // The session token is part of the path, so a null token leaves a malformed or
            // unfilled segment.
            route.AddRouteValue("sessionToken", Context.SessionToken);

            // 
            // If chunk parameters are given set them as url query parameters
            // 
            if (chunkStart != null) {
                // Each chunk value is added independently, so a start may be sent without a
                // length, or a length without a start.
                route.AddOptionValue("chunkStart", chunkStart.Value.ToString());
            }
            if (chunkLength != null) {
                route.AddOptionValue("chunkLength", chunkLength.Value.ToString());
            }

            return route;
        }
    }
}
