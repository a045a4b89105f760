/*
 * Immutable key of partition id and user id, with value equality, used for the group assignment
 * dictionary; == and != forward to Equals.
 */
using alnevan.galnelio.utility;
using System.ComponentModel;

namespace alnevan.galnelio.permissionexplorer.repository
{
	[TypeConverter(typeof(GroupAssignmentKeyConverter))]
	public readonly struct GroupAssignmentKey
	{
		public long UserId { get; }

		public long PartitionId { get; }

		public GroupAssignmentKey(long partitionId, long userId)
		{
			UserId = userId;
			PartitionId = partitionId;
		}

		public bool Equals(GroupAssignmentKey other)
		{
			return UserId == other.UserId && PartitionId == other.PartitionId;
		}

		public override bool Equals(object obj)
		{
			if (obj is GroupAssignmentKey)
			{
				var other = (GroupAssignmentKey)obj;
				return Equals(other);
			}
			return false;
		}

		/// <summary>
		/// The hash mixes both ids, which keeps it consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return HashCodeHelper.Combine(UserId.GetHashCode(), PartitionId.GetHashCode());
		}

		/// <summary>
		/// The text form puts the partition first, matching the constructor's argument order;
		/// partition 7 and user 42 give "7|42".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}|{1}", PartitionId, UserId);
		}

		public static bool operator ==(GroupAssignmentKey left, GroupAssignmentKey right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(GroupAssignmentKey left, GroupAssignmentKey right)
		{
			return !left.Equals(right);
		}
	}
}
