/*
 * Snapshot passed to AsyncHttpClient.AsyncHttpClientPosted after each post. ResponseMessage and
 * Response are null when sending threw, and Exception stays null for error status codes.
 */
using System;
using System.Net.Http;

namespace alnevan.galnelio.net
{
    public class AsyncHttpClientPostedEventArgs : EventArgs
    {
        public AsyncHttpClient AsyncHttpClient { get; private set; }
        public HttpResponseMessage ResponseMessage { get; private set; }
        public string Response { get; private set; }
        public Exception Exception { get; private set; }

        public AsyncHttpClientPostedEventArgs(AsyncHttpClient asyncHttpClient, HttpResponseMessage responseMessage, string response, Exception ex)
        {
            this.AsyncHttpClient = asyncHttpClient;
            this.ResponseMessage = responseMessage;
            this.Response = response;
            this.Exception = ex;
        }
    }
}
