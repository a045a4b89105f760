// Stand-in for GrpcDotNetNamedPipes: one pipe connection carrying the frames of one call.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// A frame is its kind (one byte), the length of its payload (four bytes, little endian) and
    /// the payload. Writes are serialized, so both sides of a duplex call may write at once.
    /// </summary>
    internal sealed class PipeConnection : IDisposable
    {
        readonly Stream _stream;
        readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);

        public PipeConnection(Stream stream)
        {
            _stream = stream;
        }

        public async Task WriteAsync(FrameKind kind, byte[] payload, CancellationToken cancellationToken = default)
        {
            var frame = new byte[5 + payload.Length];
            frame[0] = (byte)kind;
            BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(1), payload.Length);
            payload.CopyTo(frame, 5);
            await _writeLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                await _stream.WriteAsync(frame, 0, frame.Length, cancellationToken).ConfigureAwait(false);
                await _stream.FlushAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        /// <summary>
        /// Null when the other end has closed the pipe.
        /// </summary>
        public async Task<(FrameKind Kind, byte[] Payload)?> ReadAsync(CancellationToken cancellationToken = default)
        {
            var head = new byte[5];
            if (!await FillAsync(head, cancellationToken).ConfigureAwait(false))
            {
                return null;
            }
            var payload = new byte[BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(1))];
            if (!await FillAsync(payload, cancellationToken).ConfigureAwait(false))
            {
                return null;
            }
            return ((FrameKind)head[0], payload);
        }

        async Task<bool> FillAsync(byte[] buffer, CancellationToken cancellationToken)
        {
            try
            {
                int read = 0;
                while (read < buffer.Length)
                {
                    int last = await _stream.ReadAsync(buffer, read, buffer.Length - read, cancellationToken).ConfigureAwait(false);
                    if (last == 0)
                    {
                        return false;
                    }
                    read += last;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        public static byte[] EncodeStatus(Status status)
        {
            var detail = Encoding.UTF8.GetBytes(status.Detail ?? string.Empty);
            var payload = new byte[4 + detail.Length];
            BinaryPrimitives.WriteInt32LittleEndian(payload, (int)status.StatusCode);
            detail.CopyTo(payload, 4);
            return payload;
        }

        public static Status DecodeStatus(byte[] payload)
        {
            return new Status((StatusCode)BinaryPrimitives.ReadInt32LittleEndian(payload), Encoding.UTF8.GetString(payload, 4, payload.Length - 4));
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}
