using alnevan.galnelio.message;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;


namespace alnevan.galnelio.api
{
	/// <summary>
	/// An abstract base class for API results.  Derived classes
	/// must implement ToXml to convert the
	/// API result to its XML representation for the client.
	/// </summary>
	public abstract class APIResultBase : IAPIResultBase
	{
		/// <summary>
		/// Errors and confirmations are kept in order of addition.
		/// </summary>
		protected List<ConfirmationMessage> _confirmations = new List<ConfirmationMessage>();
		protected List<ErrorMessage> _errors = new List<ErrorMessage>();

        public abstract string ToXml();

		/// <summary>
		/// The flags are set when items are added and never cleared, since nothing here removes
		/// items.
		/// </summary>
		public bool HasConfirmations { get; protected set; }
		public bool HasErrors { get; protected set; }
		public string Id { get; set; }

		/// <summary>
		/// The list of errors for the request.
		/// </summary>
		public List<ErrorMessage> Errors
		{
			get { return _errors; }
		}

		/// <summary>
		/// The list of confirmations for the request.
		/// </summary>
		public IReadOnlyList<ConfirmationMessage> Confirmations
		{
			get { return _confirmations; }
		}

		/// <summary>
		/// Add a confirmation.
		/// </summary>
		/// <param name="confirmation">The confirmation</param>
		public void AddConfirmation(ConfirmationMessage confirmation)
		{
			_confirmations.Add(confirmation);
			HasConfirmations = true;
		}

		/// <summary>
		/// Add an error.
		/// </summary>
		/// <param name="error">The error</param>
		public void AddError(ErrorMessage error)
		{
			_errors.Add(error);
			HasErrors = true;
		}

		/// <summary>
		/// Add a list of errors.
		/// </summary>
		/// <param name="errors">The errors</param>
		public void AddErrors(IEnumerable<ErrorMessage> errors)
		{
			_errors.AddRange(errors);
			HasErrors = true;
		}

		/// <summary>
		/// Copies errors from another result; HasErrors is set only when errors are present.
		/// </summary>
		public void AddErrors(IAPIResultBase resultBase)
		{
			_errors.AddRange(resultBase.Errors);
			if (_errors.Count > 0)
				HasErrors = true;
		}

		/// <summary>
		/// Add a list of confirmations.
		/// </summary>
		/// <param name="confirmations">The confirmations</param>
		public void AddConfirmations(IEnumerable<ConfirmationMessage> confirmations)
		{
			_confirmations.AddRange(confirmations);
			HasConfirmations = true;
		}

		/// <summary>
		/// Append the errors and confirmations of this result to an API Result XML string.
		/// </summary>
		/// <param name="xml">The XML under construction for this result</param>
		protected void appendErrorsAndConfirmations(StringBuilder xml)
		{
			if (_errors.Count > 0)
			{
				var errors = new StringBuilder();
				foreach (var error in _errors)
				{
					// Null captions and details are written as empty attributes.
					var caption = error.Caption != null ? StringHelper.XmlEncode(error.Caption) : string.Empty;
					var detail = error.Detail != null ? StringHelper.XmlEncode(error.Detail) : string.Empty;

					errors.AppendFormat("<Error Type=\"{0}\" ErrorCode=\"{1}\" Code=\"{2}\" Caption=\"{3}\" Detail=\"{4}\" />",
						error.Type, error.SubCode,  error.Code, caption, detail);
				}
				xml.AppendFormat("<Errors>{0}</Errors>", errors);
			}

			if (_confirmations.Count > 0)
			{
				var confirmations = new StringBuilder();
				foreach (var confirmation in _confirmations)
				{
					// Confirmation text is encoded without a null check, unlike error text.
					confirmations.AppendFormat("<Confirmation Caption=\"{0}\" Detail=\"{1}\" />",
						StringHelper.XmlEncode(confirmation.Caption), StringHelper.XmlEncode(confirmation.Detail));
				}
				xml.AppendFormat("<Confirmations>{0}</Confirmations>", confirmations);
			}
		}

		/// <summary>
		/// Append the errors and confirmations of this result to an XML element.
		/// </summary>
		/// <param name="parentXml">The XML under construction for this result</param>
		protected void appendErrorsAndConfirmations(XElement parentXml)
		{
			if (_errors.Count > 0)
			{
				var errorsXml = new XElement("Errors");
				var errorLoader = new ErrorMessageLoader();
				foreach (var error in _errors)
				{
					errorsXml.Add(errorLoader.CreateXml(error));
				}
				parentXml.Add(errorsXml);
			}

			if (_confirmations.Count > 0)
			{
				// Confirmations go under a "Confirmation" element, while the string overload uses
				// "Confirmations".
				var confirmationXml = new XElement("Confirmation");
				var confirmationLoader = new ConfirmationMessageLoader();
				foreach (var confirmation in _confirmations)
				{
					confirmationXml.Add(confirmationLoader.CreateXml(confirmation));
				}
				parentXml.Add(confirmationXml);
			}
		}
	}
}
