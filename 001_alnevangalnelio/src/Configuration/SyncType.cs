/*
 * Sync scope; None is zero and therefore the default, and All is one.
 */
namespace alnevan.galnelio.configuration
{
	public enum SyncType
	{
		None,
		All,
	}
}
