/*
 * A plain data holder for a domain's sign-in settings. It keeps an SSO switch with its connection
 * name, and an external-authentication switch with its type and its own SSO connection name.
 * Nothing here checks that a name is present when its switch is on.
 */
using JetBrains.Annotations;
using alnevan.galnelio.authentication;

namespace alnevan.galnelio.domain
{
    [PublicAPI]
    public class AuthenticationSettingsData
    {
        private bool _ssoEnabled;
        private string _ssoConnectionName;
        private bool _externalAuthenticationEnabled;
        /// <summary>
        /// Nullable, so "no external type chosen" is a distinct state from any enum value.
        /// </summary>
        private ExternalAuthenticationType? _externalAuthenticationType;
        private string _externalAuthenticationSsoConnectionName;


        public bool SsoEnabled {
            get { return _ssoEnabled; }
            set { _ssoEnabled = value; }
        }
        public string SsoConnectionName {
            get { return _ssoConnectionName; }
            set { _ssoConnectionName = value; }
        }
        public bool ExternalAuthenticationEnabled {
            get { return _externalAuthenticationEnabled; }
            set { _externalAuthenticationEnabled = value; }
        }
        public ExternalAuthenticationType? ExternalAuthenticationType {
            get { return _externalAuthenticationType; }
            set { _externalAuthenticationType = value; }
        }
        public string ExternalAuthenticationSsoConnectionName {
            get { return _externalAuthenticationSsoConnectionName; }
            set { _externalAuthenticationSsoConnectionName = value; }
        }

        /// <summary>
        /// Nullable auto-property, so leaving it unset stays apart from an explicit false.
        /// </summary>
        public bool? UseSsoEmbeddedBrowser { get; set; }
    }
}
