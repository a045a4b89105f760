/*
 * Outcome of a result; Ok is zero, so an unset status reads Ok.
 */
namespace alnevan.galnelio.common
{
	public enum ResultStatus
	{
		Ok = 0,
		Error,
	}
}
