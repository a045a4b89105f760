/*
 * Three sort configuration commands; GetConfiguration is 0 and so the default.
 */
namespace alnevan.galnelio.sorting 
{
	public enum DefaultSortCommand 
    {
		GetConfiguration,
		SaveConfiguration,
		RemoveConfiguration
	}
}
