/*
 * Typed list over the nested "Documents" property collection. The base PropertiedCollection
 * receives createApprovalProjectLimitDocument, which wraps each child PropertyCollection as an
 * ApprovalProjectLimitDocument. ApprovalProjectLimit creates the list on the first Document call
 * or on reload.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalProjectLimitDocumentCollection : PropertiedCollection<ApprovalProjectLimitDocument>
	{
		public ApprovalProjectLimitDocumentCollection(string name) : base("Documents", createApprovalProjectLimitDocument)
		{
		}

		public ApprovalProjectLimitDocumentCollection(PropertyCollection properties) : base(properties, createApprovalProjectLimitDocument)
		{
		}

		private static ApprovalProjectLimitDocument createApprovalProjectLimitDocument(PropertyCollection properties)
		{
			return new ApprovalProjectLimitDocument(properties);
		}
		private static class Names
		{
			public const string Documents = "Documents";
		}
	}
}
