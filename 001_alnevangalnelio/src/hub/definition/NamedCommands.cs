/*
 * Names the standard edit commands as string constants. All yields them in a fixed order, and
 * IsSaveCommand picks out the four save variants.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition
{
	public static class NamedCommands
	{
		public const string Delete = "Delete";
		public const string HardDelete = "HardDelete";
		public const string Restore = "Restore";
		public const string Save = "Save";
		public const string SaveClose = "Save / Close";
		public const string SaveCopy = "Save / Copy";
		public const string SaveNew = "Save / New";

		/// <summary>
		/// An iterator, so the seven names are produced lazily, and anew on each enumeration.
		/// </summary>
		public static IEnumerable<string> All()
		{
			yield return Delete;
			yield return HardDelete;
			yield return Restore;
			yield return Save;
			yield return SaveClose;
			yield return SaveCopy;
			yield return SaveNew;
		}

		/// <summary>
		/// Compares exact strings. For example, "Save / Close" returns true and "Delete" returns
		/// false; null or any unlisted name falls through to false.
		/// </summary>
		public static bool IsSaveCommand(string name)
		{
			switch (name)
			{
				case Save:
				case SaveClose:
				case SaveCopy:
				case SaveNew:
					return true;
			}
			return false;
		}
	}
}
