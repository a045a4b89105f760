/*
 * Carries one HttpRequestError to ErrorProviderHandler.Errored subscribers; only subclasses can
 * replace it.
 */
using System;

namespace alnevan.galnelio.net
{
    public class HttpRequestErrorEventArgs : EventArgs
    {
        public HttpRequestError Error { get; protected set; }

        public HttpRequestErrorEventArgs(HttpRequestError error)
        {
            Error = error;
        }
    }
}
