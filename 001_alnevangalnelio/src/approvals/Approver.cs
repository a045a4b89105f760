/*
 * Describes one approver: its id, domain and partition, a role and label, and the contact it
 * points to with that contact's short label. Values sit in the Properties bag under fixed keys.
 * Each getter reads one key, and the same-named setter writes it and returns this.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class Approver : Propertied
	{
		public long Id()
		{
			return Properties.Long("Id");
		}

		public Approver Id(long id)
		{
			Properties.Long("Id", id);
			return this;
		}

		public long DomainId()
		{
			// DomainId and PartitionId are read with Long and no default, unlike ContactId, which
			// falls back to 0.
			return Properties.Long("DomainId");
		}

		public Approver DomainId(long domainId)
		{
			Properties.Long("DomainId", domainId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.Long("PartitionId");
		}

		public Approver PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		public string Role()
		{
			return Properties.String("Role");
		}

		public Approver Role(string role)
		{
			Properties.String("Role", role);
			return this;
		}

		public string Label()
		{
			return Properties.String("Label");
		}

		public Approver Label(string label)
		{
			Properties.String("Label", label);
			return this;
		}

		public long ContactId()
		{
			// An unset contact reads as 0 through LongOrDefault and GetValueOrDefault.
			return Properties.LongOrDefault("ContactId", 0).GetValueOrDefault();
		}

		public Approver ContactId(long contactId)
		{
			Properties.Long("ContactId", contactId);
			return this;
		}

		public string ContactShortLabel()
		{
			return Properties.String("ContactShortLabel");
		}

		public Approver ContactShortLabel(string contactShortLabel)
		{
			Properties.String("ContactShortLabel", contactShortLabel);
			return this;
		}
		public Approver() : base("Approver")
		{
		}

		/// <summary>
		/// Used by the ApproverCollection factory to wrap each child property collection as an
		/// Approver.
		/// </summary>
		public Approver(PropertyCollection properties) : base(properties)
		{
		}

		private static class Names
		{
			public const string Approver = "Approver";
			public const string Id = "Id";
			public const string DomainId = "DomainId";
			public const string PartitionId = "PartitionId";
			public const string Role = "Role";
			public const string Label = "Label";
			public const string ContactId = "ContactId";
			public const string ContactShortLabel = "ContactShortLabel";
		}
	}
}
