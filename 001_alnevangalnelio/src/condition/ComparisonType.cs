namespace alnevan.galnelio.condition
{
	/// <summary>
	/// Enumerations of comparison type.
	/// </summary>
	public enum ComparisonType
	{
		/// <summary>
		/// Default = 0; Date and DateTime choose how values are compared.
		/// </summary>
		Default = 0, 
		Date, 
        DateTime,
	}
}
