/*
 * Request content that copies a stream into the HTTP body in 102,400-byte reads, passes the file's
 * CancellationToken to every read and write, and reports progress to the batch as it goes. The
 * length is declared up front from the stream's Length. Disposing the content disposes the stream
 * it was given; when that stream is a NonClosingStreamWrapper, the file itself closes only if the
 * wrapper was told to.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Http content that streams a file of a FileBatch and reports upload progress
    /// </summary>
    internal sealed class FileBatchStreamContent : HttpContent
    {
        private const int DefaultBufferSize = 102400;
        private readonly Stream _content;
        private readonly int _bufferSize;
        /// <summary>
        /// False until the first serialization; PrepareContent uses it to tell a resend from the
        /// first send.
        /// </summary>
        private bool _contentConsumed;
        private readonly FileBatch _fileBatch;
        private readonly FileBatchFile _fileBatchFile;

        public FileBatchStreamContent(Stream content, FileBatch fileBatch, FileBatchFile fileBatchFile)
            : this(content, DefaultBufferSize, fileBatch, fileBatchFile)
        {
        }

        public FileBatchStreamContent(Stream content, int bufferSize, FileBatch fileBatch, FileBatchFile fileBatchFile)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }
            if (bufferSize <= 0)
            {
                throw new ArgumentOutOfRangeException("bufferSize");
            }
            if (fileBatch == null)
            {
                throw new ArgumentNullException("fileBatch");
            }
            if (fileBatchFile == null)
            {
                throw new ArgumentNullException("fileBatchFile");
            }

            _content = content;
            _bufferSize = bufferSize;
            _fileBatch = fileBatch;
            _fileBatchFile = fileBatchFile;
        }

        protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            PrepareContent();

            byte[] buffer = new byte[_bufferSize];
            // The stream must know its length; progress fractions are uploaded divided by this
            // value.
            long size = _content.Length;
            int uploaded = 0;
            float lastReportedPercent = 0f;
            int length;

            while ((length = await _content.ReadAsync(buffer, 0, buffer.Length, _fileBatchFile.CancellationToken)) > 0)
            {
                await stream.WriteAsync(buffer, 0, length, _fileBatchFile.CancellationToken);
                // Flushing after every buffer pushes the bytes to the transport, so the progress
                // reported below follows what has been written.
                await stream.FlushAsync();

                // update progress
                uploaded += length;
                float percent = (float)uploaded / (float)size;

                // send progress if we haven't sent any, or progress is more than .5% changed, or on the last chunk
                if (lastReportedPercent == 0 || percent > lastReportedPercent + 0.005 || uploaded == size)
                {
                    // Same rule as the uploader's chunk loop: the first read, a rise of more than
                    // 0.005, or the final byte. With a 1,024,000-byte file and full reads, each
                    // read adds 0.1 and is reported.
                    _fileBatch.SetFileUploading(_fileBatchFile, percent, uploaded);
                    lastReportedPercent = percent;
                }
            }
        }

        protected override bool TryComputeLength(out long length)
        {
            // Returning true lets the request carry a Content-Length header instead of chunked
            // transfer encoding.
            length = _content.Length;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _content.Dispose();
            }
            base.Dispose(disposing);
        }

        private void PrepareContent()
        {
            if (_contentConsumed)
            {
                // rewind so the content can be sent again
                if (_content.CanSeek)
                {
                    _content.Position = 0;
                }
                else
                {
                    // A stream that cannot seek can be sent only once.
                    throw new InvalidOperationException("SR.net_http_content_stream_already_read");
                }
            }

            _contentConsumed = true;
        }
    }
}
