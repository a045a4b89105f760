/*
 * Asks an auth server for a user's authentication information, carrying the user name plus app
 * host, culture and call settings.
 */
using System.Xml.Serialization;
using alnevan.galnelio.environment;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.session
{
    public class GetAuthInformationRequest
    {
        public const string DefaultCultureCode = "en";
        public const string DefaultAuthServer = "https://auth.vendor.example";

        public string AuthServer { get; set; }
        public string AppHostKey { get; set; }
        public string AppHostVersion { get; set; }
        public string UserName { get; set; }
        public string CultureCode { get; set; }
        public ThreadingType Threading { get; set; }
        public int Timeout { get; set; }
        public bool EnableOperationTracking { get; set; }
        public int ServiceVersion { get; set; }

        /// <summary>
        /// Defaults AuthServer but not CultureCode, which stays null until set; ServiceVersion is 2
        /// here, against 1 on CreateSessionRequest.
        /// </summary>
        public GetAuthInformationRequest()
        {
            Threading = ThreadingType.Asynchronous;
            Timeout = Service.DefaultTimeout;
            AuthServer = DefaultAuthServer;
            ServiceVersion = 2;
        }

        /// <summary>
        /// Overwrites the default AuthServer with the argument, even when it is null.
        /// </summary>
        public GetAuthInformationRequest(string authServer, string userName) : this()
        {
            AuthServer = authServer;
            UserName = userName;
        }
    }
}
