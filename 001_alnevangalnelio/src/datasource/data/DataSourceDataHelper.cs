/*
 * Helpers that estimate the size of a JSON string in megabytes and join a list of JSON nodes into
 * one JSON array string.
 */
using alnevan.galnelio.session;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace alnevan.galnelio.datasource.data
{
    public static class DataSourceDataHelper
    {
        private static readonly decimal BytesInMB = 1000 * 1000M;
        public static decimal SizeInMBs(this string json)
        {
            // Counts UTF-16 bytes, mostly two per character, against decimal megabytes: 500,000
            // characters gives 1,000,000 bytes, which is 1.0 MB.
            return System.Text.Encoding.Unicode.GetByteCount(json) / BytesInMB;
        }

        public static string SerializeRecords(List<JsonNode> records)
        {
            var json = new StringBuilder();
            json.Append("[");
            var firstRecord = true;
            foreach(var record in records)
            {
                // A comma goes only between elements, so an empty list yields "[]" and one record
                // yields "[record]".
                if (!firstRecord)
                {
                    json.Append(",");
                }
                json.Append(record.ToJsonString());
                firstRecord= false;
            }
            json.Append("]");
            return json.ToString();
        }
    }
} 
