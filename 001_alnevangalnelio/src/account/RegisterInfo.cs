/*
 * Serializable set of data for registering a new user: names, user name, password and salt,
 * challenge question and answer, location, culture, time zone, accepted EULA, the company
 * registration and the registration type. The constructor gives the dictionary and the company
 * registration non-null starting values.
 */
namespace alnevan.galnelio.account
{
    using domain;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class RegisterInfo
    {
        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so these two
        /// defaults only hold for objects built in code.
        /// </summary>
        public RegisterInfo()
        {
            ChallengeQuestionList = new Dictionary<string, string>();
            CompanyRegistration = new CompanyRegistration();
        }

        #region Properties

        [DataMember]
        public Guid ActionContextGuid { get; set; }

        [DataMember]
        public Dictionary<string, string> ChallengeQuestionList { get; set; }

        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string DefaultCultureCode { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string PasswordSalt { get; set; }

        [DataMember]
        public string QuestionAnswer { get; set; }

        [DataMember]
        public string QuestionCode { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Being a byte, the time zone id can only range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte TimeZoneId { get; set; }

        [DataMember]
        public string AcceptedPlatformEulaName { get; set; }

        [DataMember]
        public int AcceptedPlatformEulaVersion { get; set; }

        /// <summary>
        /// Holds DateTime.MinValue when never set.
        /// </summary>
        [DataMember]
        public DateTime AcceptedPlatformEulaDate { get; set; }

        [DataMember]
        public CompanyRegistration CompanyRegistration { get; set; }

        [DataMember]
        public DomainRegistrationType RegistrationType { get; set; }


        #endregion
    }
}
