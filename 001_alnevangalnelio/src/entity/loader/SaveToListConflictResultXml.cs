/*
 * Holds the xml names for a save-to-list conflict result, with SingularXmlName and PluralXmlName
 * naming the item and its container.
 */
namespace alnevan.galnelio.entity.loader
{
	#region SaveToListConflictResultXml

	/// <summary>
	/// Xml shema definitions used by SaveToListConflictResult serialization and deserialization
	/// </summary>
	public static class SaveToListConflictResultXml
	{
		/// <summary>
		/// The field names are generic, but their values carry the full SaveToListConflictResult
		/// name.
		/// </summary>
		public const string SingularXmlName = "SaveToListConflictResult";
		public const string PluralXmlName = "SaveToListConflictResults";
		public const string DestinationFileExists = "DestinationFileExists";
		public const string FileName = "FileName";
		public const string DestinationPartition = "DestinationPartition";
		public const string LockState = "LockState";
	}

	#endregion SaveToListConflictResultXml
}
