namespace alnevan.galnelio.message
{
	/// <summary>
	/// Provides functionality of an error message
	/// </summary>
	public class ErrorMessage : MessageBase
	{
		// fields

		private long _code;
		private long _subCode;
		private string _type;

		// life cycle

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage()
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(ErrorMessage errorMessage)
			: base(errorMessage)
		{
			// Copies the code fields after the base constructor has copied Caption and Detail.
			Code = errorMessage.Code;
			SubCode = errorMessage.SubCode;
			Type = errorMessage.Type;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(string detail)
			: this(0, null, detail, 0)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(long code, string detail)
			: this(code, null, detail, 0)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(string caption, string detail)
			: this(0, caption, detail, 0)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(long code, string caption, string detail)
			: this(code, caption, detail, 0)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(string caption, string detail, long subCode)
			: this(0, caption, detail, subCode)
		{ }
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessage(long code, string caption, string detail, long subCode)
		{
			// This overload sets every field, and the shorter constructors all chain to it.
			Code = code;
			Caption = caption;
			Detail = detail;
			SubCode = subCode;
		}

		// properties

		/// <summary>
		/// The error code
		/// </summary>
		public long Code { get { return _code; } set { _code = value; } }

		/// <summary>
		/// The error sub code
		/// </summary>
		public long SubCode { get { return _subCode; } set { _subCode = value; } }

		/// <summary>
		/// The error type
		/// </summary>
		public string Type { get { return _type; } set { _type = value; } }
		
		/// <summary>
		/// Returns the errormessage as string. 
		/// E.g. "An error occurred - Cannot importVersion (ValidateInput TypeOfImport) (1014 -3003 Exception)"
		/// </summary>
		/// <returns>all (formatted) error relevant properties as one line</returns>
		public override string ToString()
		{
			// Null fields appear as empty text. For example, Caption "A", Detail "B", Type null,
			// Code 5 and SubCode 0 give "A - B ( 5 0)".
			return string.Format("{0} - {1} ({2} {3} {4})", Caption, Detail, Type, Code, SubCode );	
		}

   }
}
