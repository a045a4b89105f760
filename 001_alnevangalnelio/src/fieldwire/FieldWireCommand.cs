namespace alnevan.galnelio.fieldwire
{
	/// <summary>
	/// The commands of the field-sync feature; the command name is the feature and the member joined by '.'.
	/// </summary>
	public enum FieldWireCommand
	{
		GetIsInstalled,
		GetSettings,
		SaveSettings,
		SyncNow
	}
}
