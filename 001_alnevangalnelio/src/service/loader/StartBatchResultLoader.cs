/*
 * Reads and writes the result of starting a batch: domain key, batch id, the limit on concurrent
 * uploads, file ids and upload URLs. On reading, file ids are appended to the result's existing
 * FileIds list. FileUploadUrls gets a new list, but only when its element is present. On writing,
 * both container elements are always emitted, even when empty.
 */
using System;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.loader
{
    public class StartBatchResultLoader
    {
        public StartBatchResult CreateFromXml(XElement resultXml)
        {
            StartBatchResult startBatchResult = new StartBatchResult();
            startBatchResult.BatchDomainKey = resultXml.GetString("BatchDomainKey");
            startBatchResult.BatchId = resultXml.GetString("BatchId");
            startBatchResult.MaxConcurrentUploads = resultXml.GetLong("MaxConcurrentUploads");

            var fileIdsXml = resultXml.Element("FileIds");
            if (fileIdsXml != null)
            {
                foreach (var fileIdXml in fileIdsXml.Elements("FileId"))
                {
                    startBatchResult.FileIds.Add(fileIdXml.Value);
                }
            }

            var fileUploadUrlsXml = resultXml.Element("FileUploadUrls");
            if (fileUploadUrlsXml != null)
            {
                // Without a FileUploadUrls element this property keeps whatever a new
                // StartBatchResult gives it.
                startBatchResult.FileUploadUrls = new System.Collections.Generic.List<string>();
                foreach (var fileUploadUrlXml in fileUploadUrlsXml.Elements("FileUploadUrl"))
                {
                    startBatchResult.FileUploadUrls.Add(fileUploadUrlXml.Value);
                }
            }

            return startBatchResult;
        }

        public XElement CreateXml(StartBatchResult startBatchResult)
        {
            XElement startBatchResultXml = new XElement("StartBatchResult");
            startBatchResultXml.SetValue("BatchDomainKey", startBatchResult.BatchDomainKey);
            startBatchResultXml.SetValue("BatchId", startBatchResult.BatchId);
            startBatchResultXml.SetValue("MaxConcurrentUploads", startBatchResult.MaxConcurrentUploads);

            XElement fileIdsXml = new XElement("FileIds");
            foreach (String id in startBatchResult.FileIds)
            {
                fileIdsXml.Add(new XElement("FileId", id));
            }
            startBatchResultXml.Add(fileIdsXml);

            XElement fileUploadsXml = new XElement("FileUploadUrls");
            // This loop does not check FileUploadUrls for null, so writing needs it to be set;
            // reading sets it only when the element exists.
            foreach (String url in startBatchResult.FileUploadUrls)
            {
                fileUploadsXml.Add(new XElement("FileUploadUrl", url));
            }
            startBatchResultXml.Add(fileUploadsXml);

            return startBatchResultXml;
        }
    }
}
