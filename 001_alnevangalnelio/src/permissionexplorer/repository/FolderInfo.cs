/*
 * Folder record that refers to its name and path by number and keeps lists of parent ids and user
 * ids. The constructor starts both lists empty, so they are not null unless a caller replaces
 * them.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.permissionexplorer.repository
{
	public class FolderInfo
	{
		public long Id { get; set; }

		public int NameNumber { get; set; }

		public int PathNumber { get; set; }

		public IList<long> ParentIds { get; set; }

		public IList<long> UserIds { get; set; }

		public FolderInfo()
		{
			ParentIds = new List<long>();
			UserIds = new List<long>();
		}

		/// <summary>
		/// A NameNumber of -1 or lower marks the folder as not displayable; zero still counts as
		/// displayable.
		/// </summary>
		public bool IsDisplayable => NameNumber > -1;

		public bool HasRoleAssigned { get; set; }

		public bool HasGroupAssigned => UserIds.Count > 0;
	}
}
