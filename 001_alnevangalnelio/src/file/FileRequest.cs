using System.Linq;

using alnevan.galnelio.utility;
using alnevan.galnelio.common;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// This is a generic class that terminals can use to request files from the server
	/// </summary>
	public class FileRequest
	{
		public string AppName { get; set; }
		public string SessionToken { get; set; }

		public string DomainKey { get; set; }
		/// <summary>
		/// The external DomainShareId
		/// </summary>
		public string DomainShareId { get; set; }

		/// <summary>
		/// This is the primary entity or file guid that we could this class to get the file
		/// </summary>
		public string ResourceGuid { get; set; }
		/// <summary>
		/// This is the resource context, that indicates where it should get the primary entity or file guid
		/// </summary>
		public string ResourceContext { get; set; }

		/// <summary>
		/// This is the resource format that would be given back to the caller
		/// </summary>
		public string ResourceFormat { get; set; }

		/// <summary>
		/// This is the timestamp when the request is sent
		/// </summary>
		public string Timestamp { get; set; }


		/// <summary>
		/// This is the local storage batchid that is needed to get the data
		/// </summary>
		public string BatchId { get; set; }
		public string BatchFileName { get; set; }
		/// <summary>
		/// This function parses a url encoded string into an FileRequest object
		/// </summary>
		public static FileRequest Parse(string data)
		{
			return SerializationHelper.DeserializeFromUrlEncoded<FileRequest>(data);
		}

		/// <summary>
		/// This functions turns an FileRequest object into an url encoded string
		/// </summary>
		public override string ToString()
		{
			return SerializationHelper.SerializeToUrlEncoded<FileRequest>(this);
		}
	}
}
