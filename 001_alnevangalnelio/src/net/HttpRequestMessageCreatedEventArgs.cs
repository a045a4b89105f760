/*
 * Carries the request that AsyncHttpClient just built and has not yet sent, so subscribers can
 * read or change it.
 */
using System;
using System.Net.Http;

namespace alnevan.galnelio.net
{
    public class HttpRequestMessageCreatedEventArgs : EventArgs
    {
        public HttpRequestMessage HttpRequestMessage { get; protected set; }

        public HttpRequestMessageCreatedEventArgs(HttpRequestMessage httpRequestMessage)
        {
            HttpRequestMessage = httpRequestMessage;
        }
    }
}
