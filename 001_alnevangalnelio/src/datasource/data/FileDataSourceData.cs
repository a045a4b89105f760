/*
 * Streams fetched records into a temporary JSON array file. The first AddRecords call creates the
 * file under a Guid name and writes "[". Each record is then written as a JSON object, with commas
 * between records both within a batch and across batches. Finish writes "]" and closes the writer,
 * so the file is a complete array only after Finish. GetDataUri returns the path once the file
 * exists, and both GetData overloads return null. Dispose closes any open writer and deletes the
 * file, so consumers must read it before disposing the holder.
 */
using System;
using System.IO;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.reporting;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.datasource.data
{
    public class FileDataSourceData : DataSourceDataHolderBase, IDataSourceDataHolder
    {
        const string JsonStart = "[";
        const string JsonEnd = "]";
        StreamWriter _fileWriter = null;
        string _tempDirectoryPath = null;
        /// <summary>
        /// Set once any record has been written since the file was opened, so a batch separator is
        /// written only between records.
        /// </summary>
        bool _hasWrittenRecord = false;

        public override string Name { get; set; }
        public override bool IsUriBased => true;
        public string FileName { get; private set; }
        public string FileFullPath { get; private set; }

        public FileDataSourceData(string tempDirectoryPath) : base(ReportDataSourceType.JSON)
        {
            _tempDirectoryPath = tempDirectoryPath;
            // The random name keeps several holders that share the temp directory from writing to
            // the same file.
            FileName = $"{Guid.NewGuid()}.json";
            FileFullPath = Path.Combine(_tempDirectoryPath, FileName);
        }
        public override void AddRecords(FetchRecord[] records)
        {
            resolveRecordReferences(records);

            if (_fileWriter == null)
            {

                // Append is false, so an existing file at this path is overwritten.
                _fileWriter = new StreamWriter(FileFullPath, false);
                //Opening bracket
                _fileWriter.WriteLine(JsonStart);
                _hasWrittenRecord = false;
            }

            // A null batch still creates the file; a null batch followed by Finish leaves "[" and
            // "]" on their own lines, an empty array.
            if (records == null)
            {
                _fileWriter.Flush();
                return;
            }

            // Example: batches [a, b] then [c] are written as a, then ",b", then ", c", giving
            // three comma-separated objects.
            if (_hasWrittenRecord && records.Length > 0)
            {
                // Separates this batch from the previous records. Empty batches write nothing.
                _fileWriter.Write(", ");
            }

            bool isFirstLine = true;
            foreach (var record in records)
            {
                if(!isFirstLine)
                {
                    _fileWriter.Write(",");
                }
                _fileWriter.WriteLine(JObject.FromObject(record));
                isFirstLine = false;
                _hasWrittenRecord = true;
            }

            // Flushed after every batch, so the file on disk is current even before Finish.
            _fileWriter.Flush();
        }

        public override void Finish()
        {
            // If AddRecords was never called, nothing is written and GetDataUri keeps returning
            // null.
            if (_fileWriter != null)
            {
                //Closing bracket
                _fileWriter.WriteLine(JsonEnd);
                _fileWriter.Flush();
                _fileWriter.Close();
                _fileWriter.Dispose();
                // Cleared so that a second Finish does nothing; a later AddRecords would reopen
                // and overwrite the file.
                _fileWriter = null;
            }
        }

        public override Uri GetDataUri()
        {
            // Null until the first AddRecords has created the file.
            if (string.IsNullOrEmpty(FileFullPath) || !File.Exists(FileFullPath))
                return null;

            return new Uri(FileFullPath, UriKind.RelativeOrAbsolute);
        }

        public override string GetData()
        {
            // The data is exposed only through GetDataUri, never as a string.
            return null;
        }
        public override string GetData(DataSourceDataFormat format)
        {
            return null;
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The writer is still open here only if Finish was not called, and it is
                    // closed without writing "]".
                    if (_fileWriter != null)
                    {
                        _fileWriter.Close();
                        _fileWriter.Dispose();
                        _fileWriter = null;
                    }

                    //Delete temp file
                    if (File.Exists(FileFullPath))
                    {
                        // Delete failures are swallowed, so Dispose does not throw if the file is
                        // locked.
                        try
                        {
                            File.Delete(FileFullPath);
                        }
                        catch { }
                    }
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public override void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
