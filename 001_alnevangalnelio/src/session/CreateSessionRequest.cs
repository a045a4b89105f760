/*
 * Collects everything needed to open a session: server and app host identity, credentials in one
 * of several forms (password, token, certificate thumbprint, multi-factor passcode), culture, time
 * zone, EULA acceptance and call settings. The constructors form a chain that ends in the
 * parameterless one, so the defaults are set first and the arguments then overwrite them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using alnevan.galnelio.environment;
using alnevan.galnelio.service;

namespace alnevan.galnelio.session
{
    public class CreateSessionRequest
    {
        public const string DefaultCultureCode = "en";
        public const string DefaultAuthServer = "https://auth.vendor.example";

        public string AuthServer { get; set; }
        public string AppHostKey { get; set; }
        public string AppHostVersion { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PasswordSalt { get; set; }
        public bool IsPasswordHashed { get; set; }
        public bool IsPasswordEncrypted { get; set; }
        public long MfaProviderId { get; set; }
        public string MfaPasscode { get; set; }
        public string CertificateThumbprint { get; set; }
        public int PasswordHashAlgorithm { get; set; }
        public string AuthToken { get; set; }
        public string Auth0Token { get; set; }
        public string CultureCode { get; set; }
        public string TimeZoneKey { get; set; }
        public bool AcceptEula { get; set; }
        public string EulaEmail { get; set; }
        public string EulaName { get; set; }
        public int EulaVersion { get; set; }
        public ThreadingType Threading { get; set; }
        public int Timeout { get; set; }
        public bool EnableOperationTracking { get; set; }
        public int ServiceVersion { get; set; }
        /// <summary>
        /// Initialised at construction, so callers can add entries without a null check.
        /// </summary>
        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Unlike the password and auth-information requests, this one defaults CultureCode to
        /// "en", AuthServer to the default server and ServiceVersion to 1.
        /// </summary>
        public CreateSessionRequest()
        {
            Threading = ThreadingType.Asynchronous;
            Timeout = Service.DefaultTimeout;
            CultureCode = DefaultCultureCode;
            AuthServer = DefaultAuthServer;
            ServiceVersion = 1;
        }

        /// <summary>
        /// Token form: chains with an empty username and password and the given culture, then sets
        /// AuthToken. For example, (server, key, version, token, "fr") yields Username "", Password
        /// "", TimeZoneKey "", AcceptEula false, ServiceVersion 1 and Threading Asynchronous.
        /// </summary>
        public CreateSessionRequest(
            string authServer,
            string appHostKey,
            string appHostVersion,
            string authToken,
            string cultureCode) : this(authServer, appHostKey, appHostVersion, string.Empty, string.Empty, cultureCode)
        {
            AuthToken = authToken;
        }

        public CreateSessionRequest(
            string authServer,
            string appHostKey,
            string appHostVersion,
            string username,
            string password,
            string cultureCode) : this(authServer, appHostKey, appHostVersion, username, password, cultureCode, string.Empty, false)
        {
        }

        /// <summary>
        /// Arguments replace the defaults unconditionally, so a null authServer or cultureCode
        /// leaves null rather than the default value.
        /// </summary>
        public CreateSessionRequest(
            string authServer,
            string appHostKey,
            string appHostVersion,
            string username,
            string password,
            string cultureCode,
            string timeZoneKey,
            bool acceptEula): this()
        {
            AuthServer = authServer;
            AppHostKey = appHostKey;
            AppHostVersion = appHostVersion;
            Username = username;
            Password = password;
            CultureCode = cultureCode;
            TimeZoneKey = timeZoneKey;
            AcceptEula = acceptEula;
        }
    }
}
