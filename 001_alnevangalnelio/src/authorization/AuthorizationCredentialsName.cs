/*
 * Credential name string constant whose value equals its field name, underscore included.
 */
namespace alnevan.galnelio.authorization
{
	public static class AuthorizationCredentialsName
	{
		public const string Sage_Intacct = "Sage_Intacct";
	}
}
