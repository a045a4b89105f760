/*
 * Request data for an image file, serialized to and parsed from URL-encoded form through
 * SerializationHelper so it can travel in a query string.
 */
using System;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.image
{
    public class ImageFileRequest
    {
        public string SessionToken { get; set; }

        public string DomainKey { get; set; }

        public string DomainShareId { get; set; }

        public string ImageResourceUri { get; set; }

        public string AppName { get; set; }

        public string ImageName { get; set; }

        public int ServiceVersion { get; set; }

        public Int64 Cluster { get; set; }

        public string DomainServiceUri { get; set; }

        public static ImageFileRequest Parse(string data)
        {
            return SerializationHelper.DeserializeFromUrlEncoded<ImageFileRequest>(data);
        }

        /// <summary>
        /// Overridden to give the URL-encoded form, which Parse turns back into a request.
        /// </summary>
        public override string ToString()
        {
            return SerializationHelper.SerializeToUrlEncoded<ImageFileRequest>(this);
        }
    }
}
