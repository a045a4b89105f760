/*
 * Two update modes, Default at 0 and Replace at 1, so a zeroed value reads as Default.
 */
namespace alnevan.galnelio.app.supplement
{
	public enum UpdateMode
	{
		Default,
		Replace
	}
}
