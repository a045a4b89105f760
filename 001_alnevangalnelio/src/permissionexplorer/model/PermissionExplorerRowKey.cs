/*
 * Immutable composite key of folder, user, group and role ids, with value equality over all four
 * fields so it can serve as a dictionary key. ToString joins the fields with pipes; for example,
 * folder 1, user 2, group 3 and role 4 give "1|2|3|4".
 */
using alnevan.galnelio.utility;
using System.ComponentModel;

namespace alnevan.galnelio.permissionexplorer.model
{
	[TypeConverter(typeof(PermissionExplorerRowKeyConverter))]
	public readonly struct PermissionExplorerRowKey
	{
		public long FolderId { get; }

		public long UserId { get; }

		public long GroupId { get; }

		public short RoleId { get; }

		public PermissionExplorerRowKey(long folderId, long userId, long groupId, short roleId)
		{
			FolderId = folderId;
			UserId = userId;
			GroupId = groupId;
			RoleId = roleId;
		}

		public bool Equals(PermissionExplorerRowKey other)
		{
			return FolderId == other.FolderId && UserId == other.UserId && GroupId == other.GroupId && RoleId == other.RoleId;
		}

		public override bool Equals(object obj)
		{
			if (obj is PermissionExplorerRowKey)
			{
				var other = (PermissionExplorerRowKey)obj;
				return Equals(other);
			}
			return false;
		}

		/// <summary>
		/// The hash combines all four fields, so keys that are equal under Equals also hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return HashCodeHelper.Combine(FolderId.GetHashCode(), UserId.GetHashCode(), GroupId.GetHashCode(), RoleId.GetHashCode());
		}

		public override string ToString()
		{
			return $"{FolderId}|{UserId}|{GroupId}|{RoleId}";
		}
	}
}
