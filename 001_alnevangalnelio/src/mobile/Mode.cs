namespace alnevan.galnelio.mobile
{
	/// <summary>
	/// The mode of a mobile setting.
	/// </summary>
	public enum Mode
	{
		Default
	}
}
