/*
 * Credential type strings None, Basic and OAuth2, held as text rather than as an enum.
 */
namespace alnevan.galnelio.authorization
{
	public static class AuthorizationCredentialsType
	{
        public const string None = "None";
        public const string Basic = "Basic";
        public const string OAuth2 = "OAuth2";
	}
}
