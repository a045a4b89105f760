/*
 * MFA factor kinds, with Push at 0 and Passcode at 1.
 */
namespace alnevan.galnelio.authentication
{
	public enum MfaFactor
	{
		Push,
		Passcode
	}
}
