/*
 * Default is 0 and is separate from both Auto and Always.
 */
namespace alnevan.galnelio.ui
{
	public enum VisibilityMode
	{
		Default,
		Auto,
		Always
	}
}
