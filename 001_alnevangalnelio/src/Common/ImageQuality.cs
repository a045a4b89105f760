/*
 * Quality levels; Medium is zero, so default(ImageQuality) is Medium, not Low.
 */
namespace alnevan.galnelio.common
{
	public enum ImageQuality
	{
		Medium = 0,
		High,
		Max,
		Low,
	}
}
