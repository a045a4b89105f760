/*
 * Maps a message document to and from XML. The entity definition name is read with GetString and
 * written with SetValue, and an optional nested File element is passed to a new FileItemLoader in
 * each direction, so a document without a file is written with no File child.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.messaging.loader
{
	public class MessageDocumentLoader : LoaderBase<MessageDocument>
	{
		public MessageDocumentLoader() : base("Document", "Documents")
		{
		}

		protected override void createFromXml(XElement messageDocumentXml, MessageDocument messageDocument)
		{
			messageDocument.EntityDefName = messageDocumentXml.GetString("EntityDefName");
			// A missing File element leaves File as it was instead of setting it to null.
			var fileElement = messageDocumentXml.Element("File");
			if (fileElement != null)
			{
				messageDocument.File = new alnevan.galnelio.file.loader.FileItemLoader().CreateFromXml(fileElement);
			}
		}

		protected override void createXml(MessageDocument messageDocument, XElement messageDocumentXml)
		{
			messageDocumentXml.SetValue("EntityDefName", messageDocument.EntityDefName);
			if (messageDocument.File != null)
			{
				messageDocumentXml.Add(new alnevan.galnelio.file.loader.FileItemLoader().CreateXml(messageDocument.File, "File"));
			}
		}
	}
}
