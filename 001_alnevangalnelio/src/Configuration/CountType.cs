/*
 * How counts are taken; None is zero, so an unset value reads None.
 */
namespace alnevan.galnelio.configuration
{
	public enum CountType
	{
		None,
		Total,
		Custom,
	}
}
