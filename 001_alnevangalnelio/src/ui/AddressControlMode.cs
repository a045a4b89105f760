/*
 * Address display modes; Both is 0 and so the default value.
 */
namespace alnevan.galnelio.ui
{
	public enum AddressControlMode
	{
		Both,
		Labels,
		Values
	}
}
