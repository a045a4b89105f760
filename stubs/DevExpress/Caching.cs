// Stand-in for DevExpress.XtraPrinting.Caching: only the members alnevan.reporting.devexpress calls. A cached
// source builds the report's document into a storage (a file or memory) instead of the report itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting.Caching
{
    public abstract class DocumentStorage : IDisposable
    {
        internal abstract void Save(List<Page> pages);

        internal abstract List<Page> Load();

        public abstract void Dispose();
    }

    /// <summary>Keeps the document's pages in a file; disposing deletes the file.</summary>
    public class FileDocumentStorage : DocumentStorage
    {
        private readonly string _filePath;

        public FileDocumentStorage(string filePath)
        {
            _filePath = filePath;
        }

        internal override void Save(List<Page> pages)
        {
            File.WriteAllText(_filePath, JsonSerializer.Serialize(pages));
        }

        internal override List<Page> Load()
        {
            return File.Exists(_filePath) ? JsonSerializer.Deserialize<List<Page>>(File.ReadAllText(_filePath)) : new List<Page>();
        }

        public override void Dispose()
        {
            if (File.Exists(_filePath))
            {
                File.Delete(_filePath);
            }
        }
    }

    /// <summary>Keeps the document's pages serialized in memory.</summary>
    public class MemoryDocumentStorage : DocumentStorage
    {
        private byte[] _data;

        internal override void Save(List<Page> pages)
        {
            _data = JsonSerializer.SerializeToUtf8Bytes(pages);
        }

        internal override List<Page> Load()
        {
            return _data == null ? new List<Page>() : JsonSerializer.Deserialize<List<Page>>(_data);
        }

        public override void Dispose()
        {
            _data = null;
        }
    }

    public class CachedReportSource : IDisposable
    {
        public XtraReport Report { get; }

        public DocumentStorage Storage { get; }

        public CachedReportSource(XtraReport report, DocumentStorage storage)
        {
            Report = report;
            Storage = storage;
        }

        /// <summary>The pages held in the storage, read back from it.</summary>
        public IList<Page> Pages => Storage.Load();

        public Task CreateDocumentAsync()
        {
            Storage.Save(ReportDocument.Build(Report));
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            Storage.Dispose();
        }
    }
}
