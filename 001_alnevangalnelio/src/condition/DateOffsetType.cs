namespace alnevan.galnelio.condition
{
	/// <summary>
	/// Enumerations of date offsets.
	/// </summary>
	public enum DateOffsetType
	{
		/// <summary>
		/// Used when DateType is CurrentDateOffset.
		/// </summary>
		Default = 0, 
		Day, 
		Week, 
		Month, 
		Year,
	}
}
