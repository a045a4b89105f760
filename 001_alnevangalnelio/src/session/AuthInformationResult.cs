/*
 * Carries the answer to an authentication information lookup as plain settable properties that
 * implement IAuthInformationResult: environment, profile, single sign-on, password hashing,
 * multi-factor and override endpoint details. No property has a default beyond its type's, so the
 * strings and MfaProviders start null until a caller fills them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using alnevan.galnelio.account;
using alnevan.galnelio.authentication;
using alnevan.galnelio.data;
using alnevan.galnelio.environment;
using alnevan.galnelio.notification;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.session
{
    public class AuthInformationResult :  IAuthInformationResult
    {
        public string Environment { get; set; }

        public string ProfileImageUrl { get; set; }

        public string UserFullName { get; set; }

        public AccountType AccountType { get; set; }

        public bool SsoEnabled { get; set; }

        public string SsoConnectionName { get; set; }

        public bool SsoIsAlnevanSp { get; set; }

        public string SsoAlnevanSpUrl { get; set; }

        /// <summary>
        /// Same name and int type as CreateSessionRequest.PasswordHashAlgorithm, which sits beside
        /// that request's PasswordSalt and IsPasswordHashed.
        /// </summary>
        public int PasswordHashAlgorithm { get; set; }

        public string PasswordSalt { get; set; }

        public bool HasProfilePicture { get; set; }

        /// <summary>
        /// Held as a string here, while ChangePasswordRequest holds a key of the same name as a
        /// byte array.
        /// </summary>
        public string UserAuthenticationPublicKey { get; set; }

        public bool UseEmbeddedWebSSO { get; set; }

        public bool UseMfa { get; set; }

        public string MfaName { get; set; }

        public string MfaType { get; set; }

        public string MfaFactor { get; set; }

        public bool MfaEnroll { get; set; }

        public string ServiceOverrideUrl { get; set; }

        public string LaunchOverrideUrl { get; set; }

        public string AlternateAuthenticationEnvironments { get; set; }

        public bool IsSystemAdministrator { get; set; }

        public IEnumerable<DomainMfaProvider> MfaProviders { get; set; }
    }
}
