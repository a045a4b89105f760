namespace alnevan.galnelio.message
{
	/// <summary>
	/// Provides base functionality of a system message
	/// </summary>
	public class MessageBase
	{
		// fields

		private string _caption;
		/// <summary>
		/// Caption and Detail are plain settable values with no validation.
		/// </summary>
		private string _detail;

   	// properties

		/// <summary>
		/// The message caption
		/// </summary>
		public string Caption { get { return _caption; } set { _caption = value; } }

		/// <summary>
		/// The message detail
		/// </summary>
		public string Detail { get { return _detail; } set { _detail = value; } }

		// life cycle

		public MessageBase()
		{
			// A message made with no arguments starts with empty strings, not nulls.
			Caption = "";
			Detail = "";
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MessageBase(MessageBase messageBase)
		{
			// Copies the values from the given message, so that message must not be null.
			Caption = messageBase.Caption;
			Detail = messageBase.Detail;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MessageBase(string caption, string detail)
		{
			// Unlike the constructor with no arguments, this one keeps null values as they are.
			Caption = caption;
			Detail = detail;
		}
	}
}
