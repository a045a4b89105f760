/*
 * Holds the element and attribute names used to read and write request and response XML, plus
 * literal tag text and format strings for building responses as raw text. The Begin and End pairs
 * are whole tags that wrap content by concatenation. The *Element strings are string.Format
 * patterns whose numbered slots are filled in order. Several names share one value, such as Id and
 * AttributeId, so code may compare either one against the same node name.
 */
using System.Xml.Serialization;

namespace alnevan.galnelio.common
{
	/// <summary>
	/// XML element name constants.
	/// </summary>
	/// <remarks>
	/// These constants are generally used for GET response XML elements and are
	/// predominantly The Outer Domain XML element names.
	/// </remarks>
	public static class kXml
	{	
		public const string ActivityId = "ActivityId";
		public const string AppId = "AppId";
		public const string AttributeDataSource = "DataSource";
		public const string AttributeEntityDef = "EntityDef";
		public const string AttributeId = "Id";
		public const string AttributeName = "Name";
		public const string AttributeType = "Type";
		public const string AttributeVersion = "Version";
		/// <summary>
		/// Each Begin constant is full tag text and needs its matching End constant for the output
		/// to stay well formed.
		/// </summary>
		public const string BeginCaption = "<Caption>";
		public const string BeginConfirmation = "<Confirmation>";
		public const string BeginDetails = "<Details>";
		public const string BeginEntity = "<Entity>";
		public const string BeginError = "<Error>";
		public const string BeginExternalRefs = "<ExternalRefs>";
		public const string BeginExternalRef = "<ExternalRef>";
		/// <summary>
		/// Slots run type, code, caption, detail. The string stops after Detail with no closing
		/// bracket, so on its own it is not a complete tag.
		/// </summary>
		public const string BeginErrorElement = "<Error Type=\"{0}\" Code=\"{1}\" Caption=\"{2}\" Detail=\"{3}\"";
		public const string BeginResponse = "<Response>";
		public const string Caption = "Caption";
		public const string Code = "Code";
		public const string Confirmation = "Confirmation"; 
		/// <summary>
		/// Formats to a self-closing tag with {0} as the caption and {1} as the detail;
		/// string.Format does not escape quotes or angle brackets in them.
		/// </summary>
		public const string ConfirmationElement = "<Confirmation Caption=\"{0}\" Detail=\"{1}\" />";
		public const string Details = "Details";
		public const string Entities = "Entities";
		public const string EntitySet = "EntitySet";
		public const string Entity = "Entity";
		public const string ElementName = "Name";
		public const string EndCaption = "</Caption>";
		public const string EndConfirmation = "</Confirmation>";
		public const string EndDetails = "</Details>";
		public const string EndEntity = "</Entity>";
		public const string EndExternalRefs = "</ExternalRefs>";
		public const string EndExternalRef = "</ExternalRef>";
		public const string EndError = "</Error>";
		public const string EndResponse = "</Response>";
		public const string EntityDef = "EntityDef";
		public const string Error = "Error";
		/// <summary>
		/// Five slots, in order type, error code, code, caption, detail, giving a self-closing
		/// Error tag.
		/// </summary>
		public const string ErrorElement = "<Error Type=\"{0}\" ErrorCode=\"{1}\" Code=\"{2}\" Caption=\"{3}\" Detail=\"{4}\" />";
		public const string ExternalRef = "ExternalRef";
		public const string ExternalRefAppId = "ExternalRefAppId";
		public const string ExternalRefId = "ExternalRefId";
		public const string GlobalId = "GlobalId";
		public const string Id = "Id";
		public const string Instance = "Instance";
		public const string HasErrors = "HasErrors";
		public const string Message = "Message";
		public const string MessageCaptionKey = "MessageCaptionKey";
		public const string MessageTextKey = "MessageTextKey";
		/// <summary>
		/// ObjectEntity, OperationGetEntity and Entity all hold the same text, so they match the
		/// same element.
		/// </summary>
		public const string ObjectEntity = "Entity";
		public const string ObjectWorkflowContext = "WorkflowContext";
		public const string Save = "Save";
		public const string Saves = "Saves";
		public const string Execute = "Execute";
		public const string Executes = "Executes";
		public const string OperationExecuteCommand = "Command";
		public const string Get = "Get";
		public const string Gets = "Gets";
		public const string HostServiceLogs = "HostServiceLogs";
		public const string OperationGetAttribute = "Attribute";
		public const string OperationGetConditional = "Conditional";
		public const string OperationGetAttributes = "Attributes";
		public const string OperationGetDataSource = "DataSource";
		public const string OperationGetEntity = "Entity";
		public const string OperationGetEntities = "Entities";
		public const string OperationGetFrom = "From";
		public const string OperationGetIncludeColumnDefs = "IncludeColumnDefs";
		public const string OperationGetIncludeEntityDefs = "IncludeEntityDefs";
		public const string OperationGetIncludeLookups = "IncludeLookups";
		public const string OperationGetOrder = "Order";
		public const string OperationGetOrderDescending = "Descending";
		public const string OperationGetPage = "Page";
		public const string OperationGetPageSize = "PageSize";
		public const string OperationGetParameter = "Parameter";		
		public const string OperationGetParameters = "Parameters";
		public const string OperationGetSelect = "Select";
		public const string OperationGetWhere = "Where";
		public const string OperationGetConditionalAnd = "And";
		public const string OperationGetConditionalOr = "Or";
		/// <summary>
		/// Same value as Save, so a save operation node matches either constant.
		/// </summary>
		public const string OperationUpdate = "Save";
		public const string PageRecords = "PageRecords";
		public const string Parameters = "Parameters";
		public const string PartitionId = "PartitionId";
		public const string Request = "Request";
		public const string Response = "Response";
		public const string TotalRecords = "TotalRecords";
		public const string Type = "Type";
		public const string UserEvents = "UserEvents";
		/// <summary>
		/// Unlike its neighbours, this is a version value, not an element name.
		/// </summary>
		public const string VersionNumber = "1.0.0.0";
		public const string ApiVersion = "ApiVersion";
	}
}
