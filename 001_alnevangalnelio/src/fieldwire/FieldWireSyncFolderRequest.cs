/*
 * Pairs a domain id with a folder partition id and converts the pair to and from an XML element
 * whose two attributes carry them under Xml.DomainId and Xml.FolderPartitionId.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.fieldwire
{
	public class FieldWireSyncFolderRequest
	{
		public long DomainId;
		public long FolderPartitionId;
	}
	
	public class FieldWireSyncFolderRequestLoader
	{
		public FieldWireSyncFolderRequest CreateFromXml(XElement fieldWireSyncFolderRequestXml)
		{
			long    domainId                    = fieldWireSyncFolderRequestXml.GetLong(Xml.DomainId);
			long   folderPartitionId            = fieldWireSyncFolderRequestXml.GetLong(Xml.FolderPartitionId);
			
			var fieldWireSyncFolderRequest      = new FieldWireSyncFolderRequest
			{
				DomainId                        = domainId,
				FolderPartitionId               = folderPartitionId,
			};

			return fieldWireSyncFolderRequest;
		}

		/// <summary>
		/// Builds a new Xml.FieldWireSyncFolderRequest element; CreateFromXml reads the same two
		/// names back, so a request survives a round trip unchanged.
		/// </summary>
		public XElement CreateXml(FieldWireSyncFolderRequest fieldWireSyncFolderRequest)
		{
			XElement fieldWireSyncFolderRequestXml = new XElement(Xml.FieldWireSyncFolderRequest);
			fieldWireSyncFolderRequestXml.SetAttributeValue(Xml.DomainId,                   fieldWireSyncFolderRequest.DomainId);
			fieldWireSyncFolderRequestXml.SetAttributeValue(Xml.FolderPartitionId,         fieldWireSyncFolderRequest.FolderPartitionId);

			return fieldWireSyncFolderRequestXml;
		}
	}
}
