/*
 * Describes a visual that pins an approval to a document, which it identifies by entity and
 * partition ids, and that keeps a list of approval documents. The approval and the document list
 * are cached as objects over child property sets named Approval and Documents. Setters and
 * AddDocument write through these objects, and onPropertiesSet rebuilds both from loaded
 * properties. The explicit IApprovalVisual members forward to the public methods, so callers
 * holding the interface get the same behavior and the same object back.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class PinApproval : Visual<PinApproval>, IApprovalVisual
	{
		public long? DocumentEntityId()
		{
			// With null as the default, an unset id reads as null rather than zero.
			return Properties.LongOrDefault(Names.DocumentEntityId, null);
		}

		public PinApproval DocumentEntityId(long documentEntityId)
		{
			Properties.Long(Names.DocumentEntityId, documentEntityId );
			return this;
		}

		public long? DocumentPartitionId()
		{
			return Properties.LongOrDefault(Names.DocumentPartitionId, null);
		}

		public PinApproval DocumentPartitionId(long documentPartitionId)
		{
			Properties.Long(Names.DocumentPartitionId, documentPartitionId );
			return this;
		}

		[Bindable(true)]
		public Approval Approval()
		{
			return _approval;
		}

		public PinApproval Approval( Approval approval )
		{
			// Writes the stored properties before caching the object, so the two stay in step; a
			// null approval passes null properties.
			Properties.Properties(Names.Approval, approval != null ? approval.Properties : null);
			_approval = approval;
			return this;
		}

		#region Documents

		public PinApproval AddDocument(ApprovalDocument document)
		{
			// The collection is created on first use, over Properties.New(Documents).
			createDocuments();
			_documents.Add(document);
			return this;
		}

		private void createDocuments()
		{
			if (_documents == null)
				_documents = new ApprovalDocumentCollection(Properties.New(Names.Documents));
		}

		public PinApproval RemoveDocument(ApprovalDocument document)
		{
			// Removing a document before any were added does nothing.
			if (_documents != null)
				_documents.Remove(document);

			return this;
		}

		#endregion

		[Bindable(true)]
		public IOrdered<ApprovalDocument> Documents()
		{
			IOrdered<ApprovalDocument> documents = _documents;

			// An empty ordered set is returned when there are no documents, so callers do not
			// receive null here.
			return documents ?? OrderedHelper<ApprovalDocument>.Empty;
		}

		public override string Type
		{
			get { return Names.PinApproval; }
		}

		#region Constructors
		public PinApproval() : base( Names.PinApproval )
		{
		}
		
		public PinApproval(PropertyCollection properties) : base( properties )
		{
		}
		#endregion


		#region Nested types
		private static class Names
		{
			public const string PinApproval = "PinApproval";

			public const string Approval = "Approval";
			public const string Documents = "Documents";
			public const string DocumentEntityId = "DocumentEntityId";
			public const string DocumentPartitionId = "DocumentPartitionId";
	}
		#endregion
		#region Fields
		private Approval _approval;
		private ApprovalDocumentCollection _documents;
		#endregion

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var approvalProps = Properties.Properties(Names.Approval);
			if (approvalProps != null)
				_approval = new Approval(approvalProps);

			var documentsProps = Properties.Properties(Names.Documents);
			if (documentsProps != null)
				_documents = new ApprovalDocumentCollection(documentsProps);
		}

		/// <summary>
		/// Each explicit interface member returns the concrete result, typed as the interface.
		/// </summary>
		IApprovalVisual IApprovalVisual.DocumentEntityId(long documentEntityId)
		{
			return DocumentEntityId(documentEntityId);
		}

		IApprovalVisual IApprovalVisual.DocumentPartitionId(long documentPartitionId)
		{
			return DocumentPartitionId(documentPartitionId);
		}

		IApprovalVisual IApprovalVisual.AddDocument(ApprovalDocument document)
		{
			return AddDocument(document);
		}

		IApprovalVisual IApprovalVisual.Approval(Approval approval)
		{
			return Approval(approval);
		}
	}
}
