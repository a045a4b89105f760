/*
 * Uploads the files of a batch one after another over HTTP. Run builds one client for the whole
 * batch and asks the batch for the next file until none remain or a file ends in a status other
 * than Uploaded. For each file, uploadFile chooses between a single streamed POST and a series of
 * chunk POSTs, and it retries failures up to three times. Status and progress changes go back to
 * the batch through its status-setting methods. CancelFile is public and can run while an upload
 * is awaiting, so it shares _inprocessFile, _cancelledFile and the two client fields with the
 * upload code: it matches the file and then cancels pending requests on whichever client is live.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.net;
using alnevan.galnelio.service;
using System.Net.Http.Headers;
using System.IO;
using System.Net;
using alnevan.galnelio;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// This class handles the uploading of files in a FileBatch
    /// </summary>
    public class FileBatchFileUploader : IFileBatchFileUploader
    {
        /// <summary>
        /// Caps the block size computed in uploadFileToAzureChunked; a value above this cap is
        /// replaced by it, with no power-of-two rounding.
        /// </summary>
        private const int MaxAzureChunkSize =   104857600;  //100 MB
        /// <summary>
        /// Files above this many bytes (5 × 1024 × 1024) take the chunked path when they also carry
        /// an UploadUrl.
        /// </summary>
        private const int MaxApiFileSize = 5242880;         //5 MB
        /// <summary>
        /// Files larger than this take the chunked path regardless of mode or UploadUrl; it is
        /// compared against file.Size.
        /// </summary>
        private const int MaxStreamableFileSize =   2000000000; // 2 GB
        /// <summary>
        /// Size of the reused buffer and the largest POST body in uploadFileChunked; a
        /// 5,000,000-byte file goes as 2,000,000 + 2,000,000 + 1,000,000.
        /// </summary>
        private const int MaxChunkedUploadChunkSize = 2000000; //2 MB
        /// <summary>
        /// Timeout for the main client; a streamed upload must complete within this single request.
        /// </summary>
        private const int HttpClientTimeoutInHours = 8;
        /// <summary>
        /// File currently being sent; CancelFile acts only on a file equal to this one. uploadFile
        /// clears it in its finally block, and uploadFileStreamed clears it once response headers
        /// arrive.
        /// </summary>
        private FileBatchFile _inprocessFile;
        private HttpClient _httpClient;
        /// <summary>
        /// Set only while an Azure upload method runs, so that CancelFile can cancel its requests;
        /// reset to null in those methods' finally blocks.
        /// </summary>
        private HttpClient _azureHttpClient;
        /// <summary>
        /// Set by CancelFile; uploadFile's exception filter and the chunk loop compare against it
        /// to tell a user cancellation from a failure.
        /// </summary>
        private FileBatchFile _cancelledFile;
        /// <summary>
        /// When null, Run builds an HttpClientHandler carrying the session cookies; when set, it is
        /// used as given.
        /// </summary>
        private HttpMessageHandler _messageHandler;
        private FileTransferMode _fileTransferMode;

        /// <summary>
        /// Receives a text message on upload errors; static, so it is shared by all instances, and
        /// invoked only when non-null.
        /// </summary>
        public static Action<String> OnError;

        /// <summary>
        /// Constructor. Optional [HttpMessageHandler] may be used for mocking Http request/response traffic
        /// </summary>
        /// <param name="messageHandler"></param>
        public FileBatchFileUploader(HttpMessageHandler messageHandler,
                                     FileTransferMode           fileTransferMode)
        {
            _messageHandler    = messageHandler;
            _fileTransferMode  = fileTransferMode;
        }

        /// <summary>
        /// Starts upload of the batch. 
        /// </summary>
        /// <param name="fileBatch"></param>
        /// <returns></returns>
        public async Task Run(FileBatch fileBatch)
        {
            // A new handler is built only when none was injected, so session cookies are attached
            // only to real traffic.
            var handler = _messageHandler;

            if (_messageHandler == null)
            {
                var httpClientHandler = new HttpClientHandler();
                SessionCookies.SetCookieContainer(fileBatch.ServiceSettings.Session.Session.SessionToken, httpClientHandler);
                handler = httpClientHandler;
            }

            try
            {
                // The client lives for the whole batch and is exposed through _httpClient so
                // CancelFile can cancel its requests; leaving the using block disposes it.
                using (_httpClient = RequestHelper.CreateHttpClient(handler, new TimeSpan(HttpClientTimeoutInHours, 0, 0), null, true))
                {
                    // A null result from PrepareNextFileToUpload means nothing is left to send.
                    var file = fileBatch.PrepareNextFileToUpload();

                    while (file != null)
                    {
                        await uploadFile(file, fileBatch);

                        // Stops the whole batch rather than skipping to the next file, so later
                        // files stay unsent.
                        if (file.Status != FileBatchFileStatus.Uploaded)
                        {
                            return; // if file didn't finish uploading, error occured, or user cancelled
                        }

                        file = fileBatch.PrepareNextFileToUpload();
                    }
                }
            }
           finally
            {
                // Cleared so that CancelFile does not call CancelPendingRequests on the disposed
                // client after Run ends.
                _httpClient = null;
            }
           
        }

        /// <summary>
        /// Cancels upload of the file
        /// </summary>
        public void CancelFile(FileBatchFile file)
        {
            // Only the file being sent can be cancelled here; for any other file the call does
            // nothing.
            if (_inprocessFile == file)
            {
                // Recorded before the requests are cancelled, so that when the resulting
                // TaskCanceledException reaches uploadFile, its filter already sees this file.
                _cancelledFile = file;

                // cancel current request
                _cancelledFile.Cancel();

                // Each client is checked separately; a null field means no request of that kind is
                // running.
                if (_httpClient != null)
                {
                    _httpClient.CancelPendingRequests();
                }

                if (_azureHttpClient != null)
                {
                    _azureHttpClient.CancelPendingRequests();
                }
            }
        }

        /// <summary>
        /// Cancels current file being uploaded
        /// </summary>
        public void CancelCurrent()
        {
            if (_inprocessFile != null)
            {
                this.CancelFile(_inprocessFile);
            }
        }
        
        /// <summary>
        /// Uploads a given file.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private async Task uploadFile(FileBatchFile file, FileBatch fileBatch)
        {
            // don't upload cancelled files
            if (file.Status != FileBatchFileStatus.Uploading)
            {
                // A file no longer in Uploading status, for example one cancelled before its turn,
                // is left untouched, and Run then stops on it because it is not Uploaded.
                return;
            }

            _inprocessFile = file;


            // Three attempts in total: the first plus two retries, each after a 5-second pause.
            int tries = 0;
            int maxTries = 3;

            while (true)
            {
                tries++;
                try
                {
                    // && binds tighter than ||, so the test reads: Chunk mode, or an UploadUrl
                    // with more than 5,242,880 bytes, or more than 2,000,000,000 bytes. For
                    // example, a 10,000,000-byte file with no UploadUrl in another mode goes
                    // through uploadFileStreamed.
                    if (_fileTransferMode == FileTransferMode.Chunk ||
                        (!String.IsNullOrEmpty(file.UploadUrl) && file.Size > MaxApiFileSize ||
                        file.Size > MaxStreamableFileSize))
                    { 
                        await uploadFileChunked(file, fileBatch);
                        return;
                    }

                    await uploadFileStreamed(file, fileBatch);
                    return;
                }
                catch (TaskCanceledException) when (file == _cancelledFile)
                {
                    // Only a cancellation of this very file counts as cancelled; a timeout or any
                    // other TaskCanceledException falls through to the retry handler below.
                    fileBatch.setFileCancelled(file);
                    return;
                }
                catch (Exception e)
                {
                    // On the third failure the exception text goes to OnError and the file is
                    // marked Errored; Run then stops because the status is not Uploaded.
                    if(tries == maxTries)
                    {
                        OnError?.Invoke("Exception occurred on Upload: " + e.ToString());
                        fileBatch.SetFileErrored(file, FileBatchFileStatus.Errored);
                        return;
                    }

                    await Task.Delay(5000);     // wait 5 seconds (in hopes to let the file be released)
                    // retry from the start of the stream
                    if (file.FileDataStream != null && file.FileDataStream.CanSeek)
                    {
                        file.FileDataStream.Seek(0, SeekOrigin.Begin);
                    }
                }
                finally
                {
                    // Runs after every attempt, including those followed by a retry, so the field
                    // is null between attempts.
                    _inprocessFile = null;
                }
            }
        }

        /// <summary>
        /// Passes the stream to the Application (using http content) as stream then upload
        /// Does not work for large files (i.e. not 100MB, 2G, etc...)
        /// Use chunking for files of that caliber
        /// </summary>
        /// <param name="file"></param>
        /// <param name="fileBatch"></param>
        /// <returns></returns>
        private async Task uploadFileStreamed(FileBatchFile file, FileBatch fileBatch)
        {
            // The tag is empty, so the path segment is UploadFile; uploadFileChunked builds the
            // same query layout.
            var tag = "";
            HttpContent content = null;

            // The file name is escaped with Uri.EscapeDataString and the two domain values with
            // FileHelper.ReplaceSpecialURLCharacters; batch id, file id and cluster are inserted
            // as formatted.
            string url = string.Format("{0}/domainresource/UploadFile{1}?fileName={2}&domainKey={3}&domainShareId={4}&batchId={5}&fileId={6}&cluster={7}",
                                        fileBatch.ServiceSettings.Session.CurrentServiceUri,
                                        tag,
                                        Uri.EscapeDataString(file.FileName),
                                        FileHelper.ReplaceSpecialURLCharacters(fileBatch.BatchDomainKey),
                                        FileHelper.ReplaceSpecialURLCharacters(fileBatch.ServiceSettings.Session.DomainShareId),
                                        file.BatchId,
                                        file.Id,
                                        fileBatch.ServiceSettings.Session.CurrentCluster);

            if (content == null)
            {
                // The wrapper keeps the file stream open after the request content is disposed
                // unless DisposeStream is set, which lets the stream be rewound afterwards or on
                // retry.
                content = new FileBatchStreamContent(new NonClosingStreamWrapper(file.FileDataStream, file.DisposeStream), fileBatch, file);
            }

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = content;

            // ResponseHeadersRead lets SendAsync return once headers arrive; the body is then read
            // explicitly below.
            using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
            {
                    // Once the server has answered, the file no longer counts as in progress, so a
                    // later CancelFile call for it does nothing.
                    _inprocessFile = null;

                    string resultContent = await response.Content.ReadAsStringAsync();

                    // A stream the batch keeps open is rewound so it can be read again later.
                    if (!file.DisposeStream && file.FileDataStream != null)
                    { 
                        file.FileDataStream.Seek(0, SeekOrigin.Begin);
                    }

                    if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        // A non-200 answer whose body contains Malicious becomes MaliciousError,
                        // and any other non-200 answer becomes Errored; a 500 with a plain error
                        // text, for example, ends as Errored.
                        FileBatchFileStatus fileStatus = resultContent.Contains("Malicious") ? FileBatchFileStatus.MaliciousError : FileBatchFileStatus.Errored;
                        OnError?.Invoke("Malicious File Detected");
                        fileBatch.SetFileErrored(file, fileStatus);
                    }
                    else if (file.Status == FileBatchFileStatus.Uploading)
                    {
                        // The file is promoted to Uploaded only while its status is still
                        // Uploading, so a status changed in the meantime is not overwritten.
                        fileBatch.SetFileUploaded(file);
                    }
            }
        }

        /// <summary>
        /// Passes the stream to the Server (which uses it as stream) then uploads as it reads from stream that was received off the upload url
        /// Must be used for every file that is too large to pass through streaming approach above
        /// 
        /// Returned content should never be null
        /// </summary>
        /// <param name="file"></param>
        /// <param name="fileBatch"></param>
        /// <returns></returns>
        private async Task uploadFileChunked(FileBatchFile file, FileBatch fileBatch)
        {
            var tag = "";
            HttpContent content = null;

            string url = string.Format("{0}/domainresource/UploadFile{1}?fileName={2}&domainKey={3}&domainShareId={4}&batchId={5}&fileId={6}&cluster={7}",
                                      fileBatch.ServiceSettings.Session.CurrentServiceUri,
                                      tag,
                                      Uri.EscapeDataString(file.FileName),
                                      FileHelper.ReplaceSpecialURLCharacters(fileBatch.BatchDomainKey),
                                      FileHelper.ReplaceSpecialURLCharacters(fileBatch.ServiceSettings.Session.DomainShareId),
                                      file.BatchId,
                                      file.Id,
                                      fileBatch.ServiceSettings.Session.CurrentCluster);

            content = new FileBatchStreamContent(new NonClosingStreamWrapper(file.FileDataStream, file.DisposeStream), fileBatch, file);

            long   uploaded = 0;
            // One buffer is reused for every chunk; ByteArrayContent wraps it with the chunk's
            // length, and each request finishes before the next read refills it.
            byte[] buffer = new byte[MaxChunkedUploadChunkSize];
            float  lastReportedPercent = 0f;
            string resultContent = "";

            HttpResponseMessage response;

            do
            {
                // ReadAsync may return fewer than 2,000,000 bytes; chunkLength is what is actually
                // sent and counted.
                int chunkLength = await file.FileDataStream.ReadAsync(buffer, 0, buffer.Length);

                var isFirstChunk = (uploaded == 0);
                // For example, a 5,000,000-byte file read in full chunks gives (first, not final),
                // (not first, not final) and (not first, final), with chunk sizes 2,000,000,
                // 2,000,000 and 1,000,000.
                var isFinalChunk = (uploaded + chunkLength == file.Size);

                // Booleans are appended through ToString, so the query carries True or False.
                var chunkTag = "&isChunked=true&isFirstChunk=" + isFirstChunk + "&isFinalChunk=" + isFinalChunk + "&chunkSize=" + chunkLength;
                var chunkUrl = url + chunkTag;
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, chunkUrl);
                request.Content = new ByteArrayContent(buffer, 0, chunkLength);

                response = await _httpClient.SendAsync(request);
                {
                    using (response)
                    {
                        if (!response.IsSuccessStatusCode)
                        { 
                            // Throwing here hands the failure to the retry loop in uploadFile,
                            // which restarts from the start of the stream.
                            throw new FileUploadException("Upload could not complete");
                        }

                        // Only the last chunk's body is read; the Malicious check after the loop
                        // inspects it, and it stays empty otherwise.
                        if (isFinalChunk)
                        { 
                            resultContent = await response.Content.ReadAsStringAsync();
                        }
                    }
                }

                // Cancelled
                if (file == _cancelledFile)
                {
                    // Cancellation is seen only between chunks: the current chunk has already been
                    // sent, and the loop stops before counting it.
                    fileBatch.setFileCancelled(file);
                    break;
                }

                // update progress
                uploaded += chunkLength;
                // A fraction from 0 to 1, not a percentage.
                float percent = (float)uploaded / (float)file.Size;

                // send progress if we haven't sent any, or progress is more than .5% changed, or on the last chunk
                if (lastReportedPercent == 0 || percent > lastReportedPercent + 0.005 || uploaded == file.Size)
                {
                    // Reports when nothing has been reported yet, when the fraction has risen by
                    // more than 0.005, or at the end. For a 500,000,000-byte file each chunk adds
                    // 0.004, so reports come at 0.004, 0.012, 0.02 and so on, about every second
                    // chunk.
                    fileBatch.SetFileUploading(file, percent, uploaded);
                    lastReportedPercent = percent;
                }
            } while (uploaded < file.Size);

            if (!file.DisposeStream && file.FileDataStream != null)
            { 
                // Rewinds a stream the batch keeps open, as uploadFileStreamed does.
                file.FileDataStream.Seek(0, SeekOrigin.Begin);
            }

            // response is the last chunk's reply; it is already disposed, but its StatusCode is
            // still readable. Non-success statuses threw inside the loop, so only a 2xx status
            // other than 200 reaches this branch.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                FileBatchFileStatus fileStatus = resultContent.Contains("Malicious") ? FileBatchFileStatus.MaliciousError : FileBatchFileStatus.Errored;
                OnError?.Invoke("Malicious File Detected");
                fileBatch.SetFileErrored(file, fileStatus);
            }
            else if (file.Status == FileBatchFileStatus.Uploading)
            {
                fileBatch.SetFileUploaded(file);
            }
        }

        /// <summary>
        /// Sends the whole file in one PUT to file.UploadUrl as a block blob; returns false for a
        /// non-success status and true otherwise, without touching the file's status.
        /// </summary>
        private async Task<bool> uploadFileToAzure(FileBatchFile file, FileBatch fileBatch)
        {
            try
            { 
                // A separate client is stored in _azureHttpClient for the duration so that
                // CancelFile can cancel this request; the field is cleared in finally.
                using (_azureHttpClient = new HttpClient())
                {
                    // The wrapper closes the file stream only when DisposeStream is set.
                    var fileStreamWrapper = new NonClosingStreamWrapper(file.FileDataStream, file.DisposeStream);
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, file.UploadUrl);

                    // Headers the Blob service expects on a block-blob PUT.
                    request.Headers.Add("x-ms-blob-type", "BlockBlob");
                    request.Headers.Add("x-ms-version", "2016-05-31");

                    request.Content = new FileBatchStreamContent(fileStreamWrapper, fileBatch, file);

                    using (var response = await _azureHttpClient.SendAsync(request))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            return false;
                        }
                    }
                }
            }
            finally
            { 
                _azureHttpClient = null;
            }

            return true;
        }

        /// <summary>
        /// Uploads the file as a series of Put Block requests followed by one Put Block List commit
        /// against file.UploadUrl; returns false on the first non-success response and true after a
        /// successful commit.
        /// </summary>
        private async Task<bool> uploadFileToAzureChunked(FileBatchFile file, FileBatch fileBatch)
        {
            try
            {
                using (_azureHttpClient = new HttpClient())
                {
                    // Block and commit parameters are appended with &, so this URL is expected to
                    // already carry a query string.
                    String url = file.UploadUrl;
                    long   uploaded = 0;
                    List<String> blockIds = new List<string>();
                    
                    // grab the chunk size as some power of 2, larger the file size bigger the exponent
                    long chunkSize = file.Size / 100;
                    
                    // max chunk size is 100MB
                    if (chunkSize > MaxAzureChunkSize)
                    { 
                        chunkSize = MaxAzureChunkSize;
                    }
                    // get as high a power of two as will fit in the size of the file
                    else if (chunkSize > 1)
                    {
                        // Rounds up to the smallest power of two not below chunkSize. For example,
                        // a 50,000,000-byte file gives 500,000, log2(499,999) ≈ 18.93, exponent 19
                        // and a chunk of 524,288 bytes. Files under 200 bytes give 0 or 1 and skip
                        // the rounding.
                        var exp = Math.Log((chunkSize - 1), 2);
                        exp  = (int) exp + 1;
                        chunkSize = (int) Math.Pow(2, exp);
                    }

                    byte[] buffer = new byte[chunkSize];
                    float lastReportedPercent = 0f;

                    do
                    {
                        int length = await file.FileDataStream.ReadAsync(buffer, 0, buffer.Length);

                        // A zero-length read ends the loop early, even before the byte count
                        // reaches file.Size.
                        if (length <= 0)
                        {
                            break;
                        }

                        // must be unique per block
                        String blockId = Guid.NewGuid().ToString();
                        // Each id is a 36-character GUID string before Base64 encoding, so all
                        // encoded ids have the same length within the blob.
                        String encodedId = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(blockId));
                        // Ids are kept in upload order; the commit below lists them in that order
                        // to form the blob.
                        blockIds.Add(encodedId);
                        String blockUri = url + "&comp=block&blockid=" + encodedId;

                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, blockUri);

                        request.Headers.Add("x-ms-blob-type", "BlockBlob");
                        request.Headers.Add("x-ms-version", "2016-05-31");

                        request.Content = new ByteArrayContent(buffer, 0, length);
                        using (var response = await _httpClient.SendAsync(request))
                        {
                            if (!response.IsSuccessStatusCode)
                            {
                                return false;
                            }
                        }

                        // update progress
                        uploaded += length;
                        // Same progress rule as in uploadFileChunked.
                        float percent = (float)uploaded / (float)file.Size;

                        // send progress if we haven't sent any, or progress is more than .5% changed, or on the last chunk
                        if (lastReportedPercent == 0 || percent > lastReportedPercent + 0.005 || uploaded == file.Size)
                        {
                            fileBatch.SetFileUploading(file, percent, uploaded);
                            lastReportedPercent = percent;
                        }

                    }
                    while (uploaded < file.Size);

                    // commit with block list
                    String blockListUri = url + "&comp=blocklist";

                    // Each id goes in a Latest element, which tells the service to use the most
                    // recently uploaded block with that id.
                    XElement blockList = new XElement("BlockList", blockIds.Select(id => new XElement("Latest", id)));

                    HttpRequestMessage blockRequest = new HttpRequestMessage(HttpMethod.Put, blockListUri);
                    // commit with block list, we don't set content-type since url already indicates blockblob
                    blockRequest.Headers.Add("x-ms-version", "2016-05-31");
                    blockRequest.Content = new StringContent(blockList.ToString(), System.Text.Encoding.UTF8, "application/xml");
                    using (var response = await _httpClient.SendAsync(blockRequest))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            return false;
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including early false returns and exceptions.
                _azureHttpClient = null;

                // With DisposeStream set, the file stream is closed here whatever the outcome.
                if (file.DisposeStream)
                {
                    file.FileDataStream.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Wrapper stream that allows control over whether underlying stream is closed or not
        /// </summary>
        public sealed class NonClosingStreamWrapper : System.IO.Stream
        {
            /// <summary>
            /// When true, Close flushes and disposes the wrapped stream; when false, the wrapped
            /// stream is left open for its owner.
            /// </summary>
            private bool flushAndDisposeStreamOnClose;

            /// <summary>
            /// Set to null by Close; each member that uses it checks closed first.
            /// </summary>
            private System.IO.Stream stream;

            /// <summary>
            /// Constructs a wrapper stream which closes the underlying stream
            /// only when requested
            /// </summary>
            /// <param name="stream">Underlying stream to wrap</param>
            public NonClosingStreamWrapper(System.IO.Stream stream, bool flushAndDisposeStreamOnClose)
            {
                if (stream == null)
                {
                    throw new ArgumentNullException("stream");
                }
                this.stream = stream;

                this.flushAndDisposeStreamOnClose = flushAndDisposeStreamOnClose;
            }

            /// <summary>
            /// Gets the underlying stream of this wrapper
            /// </summary>
            public System.IO.Stream BaseStream
            {
                get { return stream; }
            }

            /// <summary>
            /// Set once by Close and never reset; CheckClosed and the Can properties read it.
            /// </summary>
            private bool closed;

            private void CheckClosed()
            {
                if (this.closed)
                {
                    throw new InvalidOperationException("Wrapper has been closed or disposed");
                }
            }

            #region Overridden Stream Members

            /// <summary>
            /// Every read, write, seek and length member below forwards to the wrapped stream after
            /// CheckClosed, so any use after Close throws InvalidOperationException.
            /// </summary>
            public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                CheckClosed();

                return this.stream.BeginRead(buffer, offset, count, callback, state);
            }

            public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                CheckClosed();

                return this.stream.BeginWrite(buffer, offset, count, callback, state);
            }

            public override bool CanRead
            {
                // The Can properties report false after Close instead of throwing; &&
                // short-circuits, so the null stream is not touched.
                get { return !this.closed && this.stream.CanRead; }
            }

            public override bool CanSeek
            {
                get { return !this.closed && this.stream.CanSeek; }
            }

            public override bool CanWrite
            {
                get { return !this.closed && this.stream.CanWrite; }
            }

            /// <summary>
            /// Stream.Dispose calls Close, so disposing the wrapper, as FileBatchStreamContent
            /// does, also comes through here. A second call skips disposal because closed is
            /// already true.
            /// </summary>
            public override void Close()
            {
                if (!this.closed && this.flushAndDisposeStreamOnClose)
                {
                    // A failing flush is ignored so that the wrapped stream is still disposed.
                    try
                    {
                        this.stream.Flush();   // flush anything in the stream
                    }
                    catch
                    {
                    }
                    
                    stream.Dispose();
                }

                // The reference is dropped even when the wrapped stream stays open, so this
                // wrapper can no longer reach it.
                this.stream = null;
                this.closed = true;
            }

            public override int EndRead(IAsyncResult asyncResult)
            {
                CheckClosed();

                return this.stream.EndRead(asyncResult);
            }

            public override void EndWrite(IAsyncResult asyncResult)
            {
                CheckClosed();

                this.stream.EndWrite(asyncResult);
            }

            public override void Flush()
            {
                CheckClosed();

                this.stream.Flush();
            }

            /// <summary>
            /// Remoting lifetime leases are refused for the wrapper.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                throw new NotSupportedException();
            }

            public override long Length
            {
                get
                {
                    CheckClosed();

                    return this.stream.Length;
                }
            }

            public override long Position
            {
                get
                {
                    CheckClosed();

                    return this.stream.Position;
                }
                set
                {
                    CheckClosed();

                    this.stream.Position = value;
                }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                CheckClosed();

                return this.stream.Read(buffer, offset, count);
            }

            public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            {
                CheckClosed();

                return this.stream.ReadAsync(buffer, offset, count, cancellationToken);
            }

            public override int ReadByte()
            {
                CheckClosed();

                return this.stream.ReadByte();
            }

            public override long Seek(long offset, System.IO.SeekOrigin origin)
            {
                CheckClosed();

                return this.stream.Seek(offset, origin);
            }

            public override void SetLength(long value)
            {
                CheckClosed();

                this.stream.SetLength(value);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                CheckClosed();

                this.stream.Write(buffer, offset, count);
            }

            public override void WriteByte(byte value)
            {
                CheckClosed();

                this.stream.WriteByte(value);
            }

            #endregion Overridden Stream Members
        }

    }
}
