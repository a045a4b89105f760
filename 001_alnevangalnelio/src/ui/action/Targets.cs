/*
 * Holds one target name, PlatformSelect, whose text equals its name.
 */
namespace alnevan.galnelio.ui.action
{
	public static class Targets
	{
        public const string PlatformSelect = "PlatformSelect";
	}
}
