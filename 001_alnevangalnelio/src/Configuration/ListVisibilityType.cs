/*
 * List visibility; Default, which is zero, is distinct from both Visible and None.
 */
namespace alnevan.galnelio.configuration
{
	public enum ListVisibilityType
	{
		Default, 
		Visible, 
		None, 
	}
}
