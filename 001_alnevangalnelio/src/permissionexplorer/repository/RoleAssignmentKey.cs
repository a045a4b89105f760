/*
 * Immutable key of partition id and group id, with value equality, used for the role assignment
 * dictionary. Unlike GroupAssignmentKey it defines no == or != operators, so comparing two keys
 * with == does not compile.
 */
using alnevan.galnelio.utility;
using System.ComponentModel;

namespace alnevan.galnelio.permissionexplorer.repository
{
	[TypeConverter(typeof(RoleAssignmentKeyConverter))]
	public readonly struct RoleAssignmentKey
	{
		public long PartitionId { get; }

		public long GroupId { get; }

		public RoleAssignmentKey(long partitionId, long groupId)
		{
			PartitionId = partitionId;
			GroupId = groupId;
		}

		public bool Equals(RoleAssignmentKey other)
		{
			return PartitionId == other.PartitionId && GroupId == other.GroupId;
		}

		public override bool Equals(object obj)
		{
			if (obj is RoleAssignmentKey)
			{
				var other = (RoleAssignmentKey)obj;
				return Equals(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return HashCodeHelper.Combine(PartitionId.GetHashCode(), GroupId.GetHashCode());
		}

		/// <summary>
		/// The partition comes first in the text; partition 7 and group 3 give "7|3".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}|{1}", PartitionId, GroupId);
		}
	}
}
