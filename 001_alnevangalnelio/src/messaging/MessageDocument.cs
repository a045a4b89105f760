using alnevan.galnelio.file;
using alnevan.galnelio.email;

namespace alnevan.galnelio.messaging
{
	public class MessageDocument
	{
		#region Private
		string _entityDefName;
		FileItem _file;
		#endregion

		#region Info
		public string EntityDefName
		{
			get { return _entityDefName; }
			set { _entityDefName = value; }
		}

		public FileItem File
		{
			get { return _file; }
			set { _file = value; }
		}
		#endregion

		#region Constructors
		public MessageDocument()
		{
		}

		/// <summary>
		/// Copies the file without its source-file link, unlike the attachment copy in Message.
		/// </summary>
		public MessageDocument(MessageDocument messageDocument)
		{
			this.EntityDefName = messageDocument.EntityDefName;
			// We will assume the FileItem will not have source file as those are only valid for templatization
			// and we should be passing the template document vs the templatized file
			if (messageDocument.File != null)
				this.File = new FileItem(messageDocument.File, true);
		}
		#endregion
	}
}
