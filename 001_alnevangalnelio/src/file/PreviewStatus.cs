namespace alnevan.galnelio.file
{
	/// <summary>
	/// Whether a file's preview can be shown; stored by number as PreviewStatusId, where an empty id reads as Pending.
	/// </summary>
	public enum PreviewStatus
	{
		Pending = 0,
		Uploaded = 1,
		Unavailable = 2
	}
}
