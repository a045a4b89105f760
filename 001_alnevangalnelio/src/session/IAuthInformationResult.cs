/*
 * Settable result that describes how a user signs in: environment, profile details, account type,
 * single sign-on options, password hashing inputs, a public key, multi-factor settings with
 * providers, service and launch override URLs, and an administrator flag. Every member has a
 * setter, so any consumer can change a value after it has been filled in.
 */
using alnevan.galnelio.account;
using alnevan.galnelio.authentication;
using System.Collections.Generic;

namespace alnevan.galnelio.session
{
    public interface IAuthInformationResult
    {
        string Environment { get; set; }
        string ProfileImageUrl { get; set; }
        string UserFullName { get; set; }

        AccountType AccountType { get; set; }

        bool SsoEnabled { get; set; }
        string SsoConnectionName { get; set; }

        bool SsoIsAlnevanSp { get; set; }
        string SsoAlnevanSpUrl { get; set; }

        /// <summary>
        /// The algorithm is held as an int, with no enum in this interface tying it to named
        /// choices.
        /// </summary>
        int PasswordHashAlgorithm { get; set; }

        string PasswordSalt { get; set; }

        bool HasProfilePicture { get; set; }

        string UserAuthenticationPublicKey { get; set; }
        
        bool UseEmbeddedWebSSO { get; set; }

        bool UseMfa { get; set; }
        string MfaName { get; set; }
        string MfaType { get; set; }
        string MfaFactor { get; set; }
        bool MfaEnroll { get; set; }
        IEnumerable<DomainMfaProvider> MfaProviders { get; set; }

        string ServiceOverrideUrl { get; set; }
        string LaunchOverrideUrl { get; set; }

        /// <summary>
        /// The list of all servers and authentication environments that this user can use
        /// </summary>
        string AlternateAuthenticationEnvironments { get; set; }

        bool IsSystemAdministrator { get; set; }
    }
}
