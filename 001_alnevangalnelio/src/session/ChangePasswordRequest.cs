/*
 * Describes a password change for one user: the auth server, the user's old and new password, and
 * call settings.
 */
using System.Xml.Serialization;
using alnevan.galnelio.environment;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.session
{
    public class ChangePasswordRequest
    {
        public string AuthServer { get; set; }
        public string AppHostKey { get; set; }
        public string AppHostVersion { get; set; }
        public string CultureCode { get; set; }
        public ThreadingType Threading { get; set; }
        public int Timeout { get; set; }
        public int ServiceVersion { get; set; }
        public string UserName { get; set; }
        public string OriginalPassword { get; set; }
        public string Password { get; set; }
        public byte[] UserAuthenticationPublicKey { get; set; }

        /// <summary>
        /// Sets only threading, timeout and service version 2; AuthServer, CultureCode, the app
        /// host fields and the public key stay null until assigned.
        /// </summary>
        public ChangePasswordRequest()
        {
            Threading = ThreadingType.Asynchronous;
            Timeout = Service.DefaultTimeout;
            ServiceVersion = 2;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the defaults hold and the four arguments,
        /// null included, are stored as given.
        /// </summary>
        public ChangePasswordRequest(
            string authServer,
            string username,
            string originalPassword,
            string password) : this()
        {
            AuthServer = authServer;
            UserName = username;
            OriginalPassword = originalPassword;
            Password = password;
        }
    }
}
