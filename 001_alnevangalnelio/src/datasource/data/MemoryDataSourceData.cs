/*
 * Collects fetched records in memory and serves them as JSON. For JSON sources, Finish serializes
 * the records into an array string and then clears the list. GetData returns that string, or
 * serializes on demand if Finish has not run yet. GetDataObjects converts the records still held
 * into an ExpandoObjectSource for a given scope, so for JSON sources it has to be called before
 * Finish empties the list.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.reporting;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.datasource.data
{
    public class MemoryDataSourceData : DataSourceDataHolderBase, IDataSourceDataHolder
    {
        /// <summary>
        /// Cached JSON text; once it is set, GetData returns it without serializing again.
        /// </summary>
        string _jsonData = null;
        public override string Name { get; set; }
        public override bool IsUriBased => false;
        List<FetchRecord> _records = new List<FetchRecord>();
        public MemoryDataSourceData() { }
        public MemoryDataSourceData(ReportDataSourceType dataSourceType, bool processImages=false) : base(dataSourceType, processImages) { }

        public override void AddRecords(FetchRecord[] records)
        {
            // A null batch is ignored.
            if (records == null)
            {
                return;
            }

            // References are resolved only for JSON sources; other source types store the records
            // as given.
            if (DataSourceType == ReportDataSourceType.JSON)
            {
                resolveRecordReferences(records);
            }

            _records.AddRange(records);
        }

        public override void Finish()
        {
            if (DataSourceType == ReportDataSourceType.JSON)
            {
                // After this only _jsonData holds the data, because the record list is cleared
                // next.
                _jsonData = JArray.FromObject(_records).ToString();
                _records.Clear();
            }
        }

        public override Uri GetDataUri()
        {
            return null;
        }

        public override string GetData()
        {
            return GetData(DataSourceDataFormat.Json);
        }
        public override string GetData(DataSourceDataFormat format)
        {
            // Every format except Csv returns the JSON array; Csv throws NotSupportedException.
            switch(format)
            {
                default:
                {
                    // Serialized once; records added after the first GetData are not included
                    // until Finish rebuilds the text for a JSON source.
                    if (_jsonData == null)
                    {
                        _jsonData = JArray.FromObject(_records).ToString();
                    }
                    return _jsonData;
                }
                case DataSourceDataFormat.Csv:
                {
                    throw new NotSupportedException();
                }

            }
        }

        public ExpandoObjectSource GetDataObjects(string objectScopeId)
        {
            // Reads the live record list, which Finish has already cleared for JSON sources.
            return convertJsonDataToObjects(JArray.FromObject(_records), objectScopeId);
        }


        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _records.Clear();
                    // Set to an empty string rather than null, so GetData after Dispose returns ""
                    // instead of serializing again.
                    _jsonData = string.Empty;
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
