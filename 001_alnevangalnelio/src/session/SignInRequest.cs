/*
 * Defines SignInRequest as a subclass of CreateSessionRequest that adds no members. Each of its
 * three constructors passes its arguments unchanged to the matching base constructor, so all
 * behaviour comes from CreateSessionRequest.
 */
namespace alnevan.galnelio.session
{
    /// <summary>
    /// Represents a SignInRequest, depreciated in favor of <see cref="alnevan.galnelio.session.CreateSessionRequest"/>.
    /// </summary>
    public class SignInRequest : CreateSessionRequest
    {
        public SignInRequest() : base()
        {

        }
        public SignInRequest(string authServer, string appHostKey, string appHostVersion, string username, string password, string cultureCode) : base(authServer, appHostKey, appHostVersion, username, password, cultureCode)
        {

        }
        /// <summary>
        /// Extends the six-argument form with a time zone key and a EULA acceptance flag.
        /// </summary>
        public SignInRequest(string authServer, string appHostKey, string appHostVersion, string username, string password, string cultureCode, string timeZoneKey, bool acceptEula) : base(authServer, appHostKey, appHostVersion, username, password, cultureCode, timeZoneKey, acceptEula)
        {

        }
    }
}
