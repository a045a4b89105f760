/*
 * Gathers the names used in the field-sync XML as constants, so readers and writers share one
 * spelling. These cover the settings, sync account details, folder requests and installed status.
 */
namespace alnevan.galnelio.fieldwire
{
	/// <summary>
	/// Element and attribute names of the field-sync XML; each string equals its constant's name.
	/// </summary>
	public static class Xml
	{
		public const string FieldWireSettings = "FieldWireSettings";
		public const string FolderPartitionId = "FolderPartitionId";
		public const string FieldWireSyncAccountId = "FieldWireSyncAccountId";
		public const string FieldWireSyncAccountKey = "FieldWireSyncAccountKey";
		public const string FieldWireSyncAccountLabel = "FieldWireSyncAccountLabel";
		public const string LastSyncDateTime = "LastSyncDateTime";
		public const string SyncWithFieldWire = "SyncWithFieldWire";
		public const string IsFieldWireInstalled = "IsFieldWireInstalled";
		public const string FieldWireSyncFolderRequest = "FieldWireSyncFolderRequest";
		public const string DomainId = "DomainId";
		/// <summary>
		/// FieldWireInstalled, IsFieldWireInstalled and IsInstalled are three separate names. A
		/// reader must use the same one the writer used, or the value is not found.
		/// </summary>
		public const string FieldWireInstalled = "FieldWireInstalled";
		public const string IsInstalled = "IsInstalled";
	}
}
