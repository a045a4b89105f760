/*
 * Session request plus a domain key; it has only the implicit parameterless constructor, so the
 * base defaults apply.
 */
namespace alnevan.galnelio.session
{
    public class CreateAuthTokenRequest : CreateSessionRequest
    {
        public string DomainKey { get; set; }
    }
}
