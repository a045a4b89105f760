/*
 * Default is 0 and distinct from Enabled; an unset value means Default.
 */
namespace alnevan.galnelio.ui
{
	public enum AllowInputWhenBusyType
	{
		Default,
		Enabled,
		Disabled
	}
}
