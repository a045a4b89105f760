/*
 * Maps a document attachment to and from XML. Its type, include-on-send flag and reference type
 * are stored as values, and an optional nested file item is handled by FileItemLoader with the
 * same session. LoaderBase receives the element names Xml.Attachment and Xml.Attachments, and
 * these overrides fill in the per-item values.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.file.loader
{
	public class AlnevanDocumentAttachmentLoader : LoaderBase<AlnevanDocumentAttachment>
	{
		public AlnevanDocumentAttachmentLoader(SessionInstance session)
			: base(Xml.Attachment, Xml.Attachments, session) {}

		#region LoaderBase Implementation...  =========================================
		protected override void createFromXml(
			XElement               attachmentXml,
			AlnevanDocumentAttachment attachment)
		{
			attachment.AttachmentType   = attachmentXml.GetString(Xml.AttachmentType);
			attachment.IncludeOnSend    = attachmentXml.GetBool(Xml.IncludeOnSend);
			attachment.ReferenceType    = attachmentXml.GetString(Xml.ReferenceType);
			
			XElement fileItemXml = attachmentXml.Element(Xml.FileItem);
			
			// The file item is optional; when absent, FileItem keeps whatever the new attachment
			// already held.
			if (fileItemXml != null)
			{
				FileItemLoader    loader     = new FileItemLoader(Session);
				attachment.FileItem          = loader.CreateFromXml(fileItemXml);
			}
		}

		protected override void createXml(
			AlnevanDocumentAttachment attachment,
			XElement         attachmentXml)
		{
			attachmentXml.SetValue(Xml.AttachmentType,   attachment.AttachmentType);
			attachmentXml.SetValue(Xml.IncludeOnSend,    attachment.IncludeOnSend);
			attachmentXml.SetValue(Xml.ReferenceType,    attachment.ReferenceType);
				
			if (attachment.FileItem != null)
			{
				FileItemLoader loader   = new FileItemLoader(Session);
				// The explicit Xml.FileItem name makes the child match what createFromXml looks
				// up.
				attachmentXml.Add(loader.CreateXml(attachment.FileItem, Xml.FileItem));
			}
		}
		#endregion
	}
}
