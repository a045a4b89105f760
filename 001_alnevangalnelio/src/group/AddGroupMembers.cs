using System.Collections.Generic;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

// Source resource xml
/*
<AddGroupMembers>
    <Value name="GroupId" type="long" required="false"/>
    <Value name="PartitionId" type="long" required="false"/>
    <Value name="ContactIds" type="longs" required="false"/>
</AddGroupMembers>
*/

using System.Collections.Generic;

namespace alnevan.galnelio.group
{
	/// <summary>
	/// Provides property backed access for the AddGroupMembers node.
	/// </summary>
	public class AddGroupMembers : alnevan.galnelio.property.Propertied
	{
		/// <summary>
		/// Unset GroupId and PartitionId read as 0, which cannot be told apart from an explicit 0.
		/// </summary>
		public long GroupId()
		{
			return Properties.LongOrDefault("GroupId", 0).GetValueOrDefault();
		}

		public AddGroupMembers GroupId(long groupId)
		{
			Properties.Long("GroupId", groupId);
			return this;
		}

		public long PartitionId()
		{
			return Properties.LongOrDefault("PartitionId", 0).GetValueOrDefault();
		}

		public AddGroupMembers PartitionId(long partitionId)
		{
			Properties.Long("PartitionId", partitionId);
			return this;
		}

		/// <summary>
		/// ContactIds is stored as a single "longs" list property and is read back as a sequence.
		/// </summary>
		public IEnumerable<long> ContactIds()
		{
			return Properties.Longs("ContactIds");
		}

		/// <summary>
		/// Passes the whole sequence to Properties.Longs.
		/// </summary>
		public AddGroupMembers ContactIds(IEnumerable<long> contactIds)
		{
			Properties.Longs("ContactIds", contactIds);
			return this;
		}

		/// <summary>
		/// Local keys for the AddGroupMembers property.
		/// </summary>
		private class Names
		{
			public const string GroupId = "GroupId";
			/// <summary>
			/// The field name differs in case from the accessor, but its value "PartitionId" is the
			/// key the accessors use.
			/// </summary>
			public const string Partitionid = "PartitionId";
			public const string ContactIds = "ContactIds";
			public const string AddGroupMembers = "AddGroupMembers";
		}

		/// <summary>
		/// The element name is "AddGroupMembers", the same as the class.
		/// </summary>
		public AddGroupMembers():base("AddGroupMembers")
		{
		}

		public AddGroupMembers(alnevan.galnelio.property.PropertyCollection properties):base(properties)
		{
		}
	}
}
