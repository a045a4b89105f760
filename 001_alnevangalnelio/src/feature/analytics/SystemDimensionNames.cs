namespace alnevan.galnelio.feature.analytics
{
	/// <summary>
	/// Represent system intrinsic dimension names for easy referencing
	/// </summary>
	public static class SystemDimensionNames
  {
    /// <summary>
    /// Built in dimension names, referred to by name.
    /// </summary>
    public const string Partition = "Partition";
    public const string DateTime = "DateTime";
    public const string WorkBreakdownItem = "WorkBreakdownItem";
    public const string ActivityCode = "ActivityCode";
  }
}
