/*
 * Horizontal is 0 and the default; Vertical is 1.
 */
namespace alnevan.galnelio.ui
{
	public enum Orientation
	{
		Horizontal,
		Vertical
	}
}
