namespace alnevan.galnelio.workflow.migration
{
	/// <summary>
	/// How a remapped task finds its new target; RemapTo falls back to TaskOwner.
	/// </summary>
	public enum MatchType
	{
		TaskOwner
	}
}
