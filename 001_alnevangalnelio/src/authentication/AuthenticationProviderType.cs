/*
 * Authentication provider kinds; the first member is 0, so SSO is 1.
 */
namespace alnevan.galnelio.authentication
{
	public enum AuthenticationProviderType
	{
		Alnevan,
		SSO
	}
}
