// Stand-in for the galnelio platform service: only what the requests of 001's services need.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace PlatformService
{
    /// <summary>
    /// The files of /domainresource: a batch start hands out a batch id and an id per file, an
    /// upload keeps the file's bytes under its batch and name and under its file id, and a
    /// download (File?p=, Download?p=) gives back the bytes its request names by resource Guid,
    /// or by batch and file name.
    /// </summary>
    public class ResourceStore
    {
        private readonly ConcurrentDictionary<string, byte[]> _files = new ConcurrentDictionary<string, byte[]>();

        public XElement StartBatch(string domainKey, XElement files)
        {
            var names = files?.Elements("File").ToList();
            return new XElement("StartBatchResult",
                new XAttribute("BatchDomainKey", domainKey ?? ""),
                new XAttribute("BatchId", Guid.NewGuid()),
                new XAttribute("MaxConcurrentUploads", 2),
                new XElement("FileIds", names?.Select(n => new XElement("FileId", Guid.NewGuid()))));
        }

        /// <summary>Keeps an upload, or a chunk of it: a chunk after the first is added to the bytes kept.</summary>
        public void Upload(string batchId, string fileName, string fileId, byte[] bytes, bool addToKept)
        {
            if (addToKept && _files.TryGetValue(fileId, out var kept))
            {
                bytes = kept.Concat(bytes).ToArray();
            }
            _files[fileId] = bytes;
            _files[batchId + "/" + fileName] = bytes;
        }

        /// <summary>The bytes the download's request (FileRequest, URL-encoded) names; null where none are kept.</summary>
        public byte[] Download(string p)
        {
            var request = (p.Contains('=') ? p : WebUtility.UrlDecode(p)).Split('&')
                .Select(pair => pair.Split('=', 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => WebUtility.UrlDecode(pair[1]));
            var path = request.TryGetValue("BatchFileName", out var name) ? request.GetValueOrDefault("BatchId") + "/" + name : request.GetValueOrDefault("ResourceGuid") ?? "";
            return _files.TryGetValue(path, out var bytes) ? bytes : null;
        }
    }
}
