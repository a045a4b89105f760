/*
 * Exchange list kinds, with Default at 0 and ClosedHostedList at 1.
 */
namespace alnevan.galnelio.appList
{
	public enum ExchangeListType
	{
		Default,
		ClosedHostedList
	}
}
