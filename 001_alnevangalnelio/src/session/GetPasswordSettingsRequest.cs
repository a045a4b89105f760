/*
 * Requests the password settings that apply to one user name on a given auth server, with app
 * host, culture and call settings.
 */
using System.Xml.Serialization;
using alnevan.galnelio.environment;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.session
{
    public class GetPasswordSettingsRequest
    {
        public string AuthServer { get; set; }
        public string AppHostKey { get; set; }
        public string AppHostVersion { get; set; }
        public string CultureCode { get; set; }
        public ThreadingType Threading { get; set; }
        public int Timeout { get; set; }
        public int ServiceVersion { get; set; }
        public string UserName { get; set; }

        /// <summary>
        /// Unlike GetAuthInformationRequest, this sets no default auth server, so AuthServer stays
        /// null unless assigned or passed in.
        /// </summary>
        public GetPasswordSettingsRequest()
        {
            Threading = ThreadingType.Asynchronous;
            Timeout = Service.DefaultTimeout;
            ServiceVersion = 2;
        }

        public GetPasswordSettingsRequest(string authServer, string username) : this()
        {
            AuthServer = authServer;
            UserName = username;
        }
    }
}
