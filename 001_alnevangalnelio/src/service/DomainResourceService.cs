/*
 * Posts batch-upload control calls to a domain resource endpoint built from the current session:
 * start a batch, cancel a batch, and cancel a file upload. Each call hands its result to a
 * caller-supplied handler. Every call chooses between the legacy path-style URL and the
 * query-string URL, creates a fresh AsyncHttpClient, and either blocks on the post or awaits it,
 * depending on ServiceSettings.Threading. The plain methods start their async counterparts without
 * awaiting them.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.file;
using alnevan.galnelio.net;
using alnevan.galnelio.service.loader;

namespace alnevan.galnelio.service
{
    public class DomainResourceService : ServiceBase, IDomainResourceService
    {
        public DomainResourceService(ServiceSettings serviceSettings)
            : base(serviceSettings)
        { }

        /// <summary>
        /// Service version 1 or lower uses DomainResourceService.svc under
        /// CurrentDomainResourceUri; higher versions use domainresource under CurrentServiceUri.
        /// The base ends in a slash so suffixes can be appended directly, and it passes through the
        /// factory's rewrite, which replaces every occurrence of the stored original text.
        /// </summary>
        private string createServiceUri()
        {
            return DomainResourceServiceFactory.ResolveDomainResourceUrl(this.ServiceSettings.Session.Session.ServiceVersion <= 1 ?
                string.Format("{0}/DomainResourceService.svc/", this.ServiceSettings.Session.CurrentDomainResourceUri) :
                string.Format("{0}/domainresource/", this.ServiceSettings.Session.CurrentServiceUri));
        }

        /// <summary>
        /// The suffix depends on UseLegacyServices, separately from the version check in
        /// createServiceUri. The newer form carries the cluster, the domain key and share id after
        /// ReplaceSpecialURLCharacters, and the file count.
        /// </summary>
        private string createSessionStartUri(int fileCount)
        {
            string startUri = createServiceUri();
            if (this.ServiceSettings.UseLegacyServices)
            {
                startUri += String.Format("batchupload/sessionstart/{0}", fileCount);
            }
            else
            {
                startUri += String.Format("StartBatchSession?cluster={0}&domainKey={1}&domainShareId={2}&fileCount={3}",
                    this.ServiceSettings.Session.CurrentCluster,
                    FileHelper.ReplaceSpecialURLCharacters(this.ServiceSettings.Session.CurrentDomainKey),
                    FileHelper.ReplaceSpecialURLCharacters(this.ServiceSettings.Session.DomainShareId),
                    fileCount);
            }

            return startUri;
        }

        // Start a batch request
        public void StartBatchRequest(StartBatchRequest startBatchRequest, DataResultHandler<StartBatchResult> handler)
        {
            // In Synchronous threading mode the async method never really awaits, so it finishes,
            // handler included, before this returns; otherwise the handler runs later.
            StartBatchRequestAsync(startBatchRequest, handler);
        }

        // Start a batch request
        public async Task StartBatchRequestAsync(StartBatchRequest startBatchRequest, DataResultHandler<StartBatchResult> handler)
        {
            // FileCount is cast to int for the URL, while the XML body lists each entry of Files.
            string startUri = createSessionStartUri((int)startBatchRequest.FileCount);

            // Build the url string list
            StringBuilder builder = new StringBuilder();
            builder.Append("<Files>");
            // For example, files u1 and u2 give the body
            // <Files><File>u1</File><File>u2</File></Files>.
            foreach (var url in startBatchRequest.Files)
            {
                builder.Append("<File>" + url + "</File>");
            }
            builder.Append("</Files>");

            // New post
            string content = builder.ToString();

            // Perform the new post
            AsyncHttpClient client = new AsyncHttpClient(this.ServiceSettings.Timeout, ServiceBase.DefaultHttpClientHandler);
            // Synchronous mode blocks the calling thread through GetAwaiter().GetResult(); any
            // other mode awaits the post.
            var postResult = this.ServiceSettings.Threading == ThreadingType.Synchronous ?
                client.PostAsync(this.ServiceSettings.CurrentSessionToken(), startUri, content).GetAwaiter().GetResult() : await client.PostAsync(this.ServiceSettings.CurrentSessionToken(), startUri, content);

            // Create a result
            var result = new DataResult<StartBatchResult>(postResult.DataResult);
            // The reply XML is parsed into a StartBatchResult only when the post completed without
            // errors; otherwise the handler gets the copied error status with no parsed batch
            // data.
            if (postResult.DataResult.CompletedWithoutErrors)
            {
                // Return the data
                XElement resultElement = XElement.Parse(postResult.DataResult.Result);
                StartBatchResultLoader loader = new StartBatchResultLoader();
                result.Result = loader.CreateFromXml(resultElement);
            }

            // Return the resulting data
            handler.Invoke(result);
        }

        /// <summary>
        /// The legacy form puts the batch id in the path; the newer form passes the domain key,
        /// share id, batch id and cluster as query parameters. This URL does not go through
        /// ResolveDomainResourceUrl.
        /// </summary>
        private string createCancelBatchUri(string batchId)
        {
            string cancelBatchUri = String.Empty;
            if (this.ServiceSettings.UseLegacyServices)
            {
                cancelBatchUri = String.Format("{0}/DomainResourceService.svc/batchupload/cancel/{1}", this.ServiceSettings.Session.CurrentDomainResourceUri, batchId);
            }
            else
            {
                cancelBatchUri = String.Format("{0}/domainresource/CancelBatchUpload?domainKey={1}&domainShareId={2}&batchId={3}&cluster={4}",
                    this.ServiceSettings.Session.CurrentServiceUri,
                    FileHelper.ReplaceSpecialURLCharacters(this.ServiceSettings.Session.CurrentDomainKey),
                    FileHelper.ReplaceSpecialURLCharacters(this.ServiceSettings.Session.DomainShareId),
                    batchId,
                    this.ServiceSettings.Session.CurrentCluster);
            }
            return cancelBatchUri;
        }

        // Cancel a batch
        public void CancelBatch(string batchId, ResultHandler resultHandler)
        {
            CancelBatchAsync(batchId, resultHandler);
        }

        // Cancel a batch
        public async Task CancelBatchAsync(string batchId, ResultHandler resultHandler)
        {
            // Posts an empty body and passes the post's DataResult straight to the handler.
            string cancelBatchUri = createCancelBatchUri(batchId);

            // Perform the new post
            AsyncHttpClient client = new AsyncHttpClient(this.ServiceSettings.Timeout, ServiceBase.DefaultHttpClientHandler);

            var postResult = this.ServiceSettings.Threading == ThreadingType.Synchronous ?
                client.PostAsync(this.ServiceSettings.CurrentSessionToken(), cancelBatchUri, String.Empty).GetAwaiter().GetResult() : await client.PostAsync(this.ServiceSettings.CurrentSessionToken(), cancelBatchUri, String.Empty);

            // Return the resulting data
            resultHandler.Invoke(postResult.DataResult);
        }

        /// <summary>
        /// Takes only the batch id, and builds the same legacy and query-string shapes as
        /// createCancelBatchUri.
        /// </summary>
        private string createCancelFileUploadUri(string batchId)
        {
            string cancelFileUploadUri = String.Empty;
            if (this.ServiceSettings.UseLegacyServices)
            {
                cancelFileUploadUri = String.Format("{0}/DomainResourceService.svc/batchupload/cancel/{1}", this.ServiceSettings.Session.CurrentDomainResourceUri, batchId);
            }
            else
            {
                cancelFileUploadUri = String.Format("{0}/domainresource/CancelBatchUpload?domainKey={1}&domainShareId={2}&batchId={3}&cluster={4}",
                    this.ServiceSettings.Session.CurrentServiceUri,
                    FileHelper.ReplaceSpecialURLCharacters(this.ServiceSettings.Session.CurrentDomainKey),
                    FileHelper.ReplaceSpecialURLCharacters(this.ServiceSettings.Session.DomainShareId),
                    batchId,
                    this.ServiceSettings.Session.CurrentCluster);
            }

            return cancelFileUploadUri;
        }

        // Cancel a file upload
        public void CancelFileUpload(string batchId, string fileId, ResultHandler resultHandler)
        {
            // Like the other plain methods, this returns a completed call only in Synchronous
            // mode.
            CancelFileUploadAsync(batchId, fileId, resultHandler);
        }

        // Cancel a file upload
        public async Task CancelFileUploadAsync(string batchId, string fileId, ResultHandler resultHandler)
        {
            string cancelFileUploadUri = createCancelFileUploadUri(batchId);

            // Perform the new post
            AsyncHttpClient client = new AsyncHttpClient(this.ServiceSettings.Timeout, ServiceBase.DefaultHttpClientHandler);
            var postResult = this.ServiceSettings.Threading == ThreadingType.Synchronous ?
                client.PostAsync(this.ServiceSettings.CurrentSessionToken(), cancelFileUploadUri, String.Empty).GetAwaiter().GetResult() : await client.PostAsync(this.ServiceSettings.CurrentSessionToken(), cancelFileUploadUri, String.Empty);

            // Return the resulting data
            resultHandler.Invoke(postResult.DataResult);
        }
    }
} // service
