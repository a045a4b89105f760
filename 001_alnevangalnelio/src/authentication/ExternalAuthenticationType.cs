/*
 * External authentication kinds, with None at 0, MFA at 1 and SSO at 2.
 */
namespace alnevan.galnelio.authentication
{
	public enum ExternalAuthenticationType
	{
		None,
		MFA,
		SSO
	}
}
