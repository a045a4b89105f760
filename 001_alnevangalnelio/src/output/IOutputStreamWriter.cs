using System.IO;
using System.Threading.Tasks;

namespace alnevan.galnelio.output
{
    /// <summary>
    /// Writes snapshot output to a path: the downloaded artifacts as the caller streams them, and
    /// the manifest as a plain stream.
    /// </summary>
    public interface IOutputStreamWriter<in TOutputStreaming> where TOutputStreaming : class
    {
        Task WriteAsync(TOutputStreaming output, string path);

        Task WriteStreamAsync(Stream stream, string path);
    }
}
