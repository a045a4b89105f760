namespace alnevan.galnelio.condition
{
	/// <summary>
	/// Enumerations of date types.
	/// </summary>
	public enum DateType
	{
		/// <summary>
		/// SpecificDate uses a fixed date, and CurrentDateOffset is shifted by DateOffsetType.
		/// </summary>
		Default = 0, 
		SpecificDate, 
		CurrentDateOffset,
	}
}
