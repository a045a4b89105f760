/*
 * Pairs a downloaded stream with the HTTP headers that came with it.
 */
using System;
using System.IO;
using System.Net.Http.Headers;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// A data stream that wraps downloaded data.
    /// </summary>
    public class kpiHeaderedStream : IDisposable
    {
        public Stream Stream { get; protected set; }

        public HttpHeaders Headers { get; protected set; }

        public kpiHeaderedStream(Stream stream, HttpHeaders headers)
        {
            Stream = stream;
            Headers = headers;
        }

        public void Dispose()
        {
            // Disposing releases only the stream; the headers are left as they are.
            Stream.Dispose();
        }
    }
}
