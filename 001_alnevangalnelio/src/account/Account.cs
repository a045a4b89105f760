/*
 * Holds one account's serializable state: identity and type, default and personal domain ids,
 * culture and time-zone defaults, the stored password with its salt, hash algorithm and change
 * flags, activation time, and platform EULA acceptance. The class is a [DataContract] in which
 * each of its 25 properties is a [DataMember], so DataContractSerializer writes and reads all of
 * them; a new property left without the attribute would be dropped when serialized. The copy
 * constructor assigns those same 25 properties from another instance, so a new property must also
 * be added there or copies will carry only its default.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.utility;
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class Account
    {
        public Account() { }

        /// <summary>
        /// Copies member by member, so a null source throws NullReferenceException on the first
        /// read; reference-typed values end up shared with the source rather than cloned.
        /// </summary>
        public Account(Account source)
        {
            DefaultCultureCode = source.DefaultCultureCode;
            DefaultFormattingCultureCode = source.DefaultFormattingCultureCode;
            DefaultDomainId = source.DefaultDomainId;
            Id = source.Id;
            IsActive = source.IsActive;
            Password = source.Password;
            PasswordSalt = source.PasswordSalt;
            PasswordHashAlgorithm = source.PasswordHashAlgorithm;
            PasswordLastModifiedTime = source.PasswordLastModifiedTime;
            PasswordChangeRequired = source.PasswordChangeRequired;
            PersonId = source.PersonId;
            Key = source.Key;
            AccountType = source.AccountType;
            PersonalDomainId = source.PersonalDomainId;
            Username = source.Username;
            TimeZoneId = source.TimeZoneId;
            Label = source.Label;
            LatestPlatformEulaAccepted = source.LatestPlatformEulaAccepted;
            AcceptedPlatformEulaName = source.AcceptedPlatformEulaName;
            AcceptedPlatformEulaVersion = source.AcceptedPlatformEulaVersion;
            AcceptedPlatformEulaDate = source.AcceptedPlatformEulaDate;
            ActivationDateTime = source.ActivationDateTime;
            RequireAcceptance = source.RequireAcceptance;
            AcceptanceIdentifier = source.AcceptanceIdentifier;
            IsValidatedPassword = source.IsValidatedPassword;
        }

        [DataMember]
        public string DefaultCultureCode { get; set; }

        [DataMember]
        public string DefaultFormattingCultureCode { get; set; }

        [DataMember]
        public long DefaultDomainId { get; set; }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string PasswordSalt { get; set; }

        [DataMember]
        public HashAlgorithm PasswordHashAlgorithm { get; set; }

        /// <summary>
        /// Nullable, so null can stand for no recorded time, unlike AcceptedPlatformEulaDate.
        /// </summary>
        [DataMember]
        public DateTime? PasswordLastModifiedTime { get; set; }

        [DataMember]
        public bool PasswordChangeRequired { get; set; }

        [DataMember]
        public Guid PersonId { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public AccountType AccountType { get; set; }

        [DataMember]
        public long PersonalDomainId { get; set; }

        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// A byte, so only ids 0 to 255 fit.
        /// </summary>
        [DataMember]
        public byte TimeZoneId { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public bool LatestPlatformEulaAccepted { get; set; }

        [DataMember]
        public string AcceptedPlatformEulaName { get; set; }

        [DataMember]
        public int AcceptedPlatformEulaVersion { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime AcceptedPlatformEulaDate { get; set; }

        [DataMember]
        public DateTime? ActivationDateTime { get; set; }

        [DataMember]
        public bool RequireAcceptance { get; set; }

        [DataMember]
        public Guid AcceptanceIdentifier { get; set; }

        [DataMember]
        public bool IsValidatedPassword { get; set; }
    }
}
