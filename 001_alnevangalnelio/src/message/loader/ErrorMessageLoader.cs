using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
	/// <summary>
	/// Provides functionality to load an ErrorMessage
	/// </summary>
	public class ErrorMessageLoader : MessageBaseLoader<ErrorMessage>
	{
		// life cycle

		/// <summary>
		/// Constructor
		/// </summary>
		public ErrorMessageLoader()
			: base("Error", "Error")
		{ }

		/// <summary>
		/// Creates the fields of the given ErrorMessage from the containing xml
		/// </summary>
		/// <param name="errorMessageXml">The xml to create the ErrorMessage fields from</param>
		/// <param name="errorMessage">The ErrorMessage to create from the given xml</param>
		protected override void createFromXml(XElement errorMessageXml, ErrorMessage errorMessage)
		{
			// The base call reads Caption and Detail first; this override then adds the
			// error-specific fields.
			base.createFromXml(errorMessageXml, errorMessage);

			errorMessage.Code = errorMessageXml.GetLong("Code");
			// SubCode is stored in the XML under the name "ErrorCode", so both directions must
			// keep that name.
			errorMessage.SubCode = errorMessageXml.GetLong("ErrorCode");
			errorMessage.Type = errorMessageXml.GetString("Type");
		}

		/// <summary>
		/// Creates the xml containing the given ErrorMessage
		/// </summary>
		/// <param name="errorMessage">An ErrorMessage</param>
		/// <param name="errorMessageXml">The xml element to write the ErrorMessage to</param>
		protected override void createXml(ErrorMessage errorMessage, XElement errorMessageXml)
		{
			// The base call writes Caption and Detail before the error fields.
			base.createXml(errorMessage, errorMessageXml);

			// The third argument, 0, is passed as a default value for Code and ErrorCode.
			errorMessageXml.SetValue("Code", errorMessage.Code, 0);
			errorMessageXml.SetValue("ErrorCode", errorMessage.SubCode, 0);
			errorMessageXml.SetValue("Type", errorMessage.Type);
		}
	}
}
